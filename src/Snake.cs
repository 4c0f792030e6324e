/*
 * Drives the snake's head with a Rigidbody2D and records its path each physics step into a
 * 5000-entry position history, which every SnakePart reads to place itself along the trail. Status
 * decides whether the body may move, and Hold waits for the target block to be destroyed before it
 * resumes. Raising Level appends one part per level and recomputes speed, which also changes how
 * far apart the parts read the history.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class Snake : SnakePart {
    public enum SnakeStatus
    {
        Active,
        Hold,
        Freeze
    }

    public GameObject snakePartPrefab;
    public TextMesh levelText;

    [NonSerialized] [HideInInspector]
    public Block targetBlock; // 타겟블록

    private SnakeStatus status;
    private Rigidbody2D rigidBody;

    private float speed = 8;
    private int level;

    private bool feverMode;

    private Vector2 lastVelocity;

    [NonSerialized] [HideInInspector]
    public List<Vector3> Positions;

    [NonSerialized]
    public SkinData skinData;

    /// <summary>
    /// Seeds all 5000 history entries with the spawn position, so the list has its full length and
    /// new parts stack on the head.
    /// </summary>
    void Awake()
    {
        base.Awake();
        this.rigidBody = GetComponent<Rigidbody2D>();
        this.snakeType = SnakeType.Head;

        feverMode = false;
        
        Velocity = Vector2.zero;
        speed = GameController.Instance.balanceData.initialSpeed;
        level = GameController.Instance.balanceData.initialLevel;
        index = 0;
        Positions = new List<Vector3>();
        for ( int i = 0; i < 5000; i++ )
        {
            Positions.Add( transform.position );
        }
        transform.localEulerAngles = Vector3.zero;

        this.status = SnakeStatus.Hold;
    }

    public void Initialize( SkinData skinData )
    {
        this.skinData = skinData;
        spriteRenderer.sprite = skinData.headSprite;
    }
    
    public SnakeStatus Status
    {
        // Hold and Freeze both lock the body; Freeze also stops history recording in FixedUpdate,
        // while Hold watches the target block.
        set { 
            switch(value)
            {
                case SnakeStatus.Active:
                    this.rigidBody.constraints = RigidbodyConstraints2D.None;
                    break;
                case SnakeStatus.Hold:
                    this.rigidBody.constraints = RigidbodyConstraints2D.FreezeAll;
                    break;
                case SnakeStatus.Freeze:
                    this.rigidBody.constraints = RigidbodyConstraints2D.FreezeAll;
                    break;
                default:
                    break;
            }
            this.status = value;
        }
        get { 
            return this.status;
        }
    }
    
    public Vector2 Velocity
    {
        // Only the direction is kept and scaled by the current speed; the getter returns a unit
        // vector, so writing it back reapplies speed.
        set { this.rigidBody.velocity = value.normalized * speed; }
        get { return this.rigidBody.velocity.normalized; }
    }

    public Vector2 LastVelocity => lastVelocity;

    public bool FeverMode
    {
        get { return feverMode; } set
        {
            if ( value == false ) SnakeColor = new Color32( 0, 0, 0, 0 );
            feverMode = value;
        }
    }

    public void SetPosition( Vector3 vec )
    {
        transform.position = vec;
        // Filling the whole history makes the parts collapse onto the new point rather than trail
        // from the old one.
        for ( int i = 0; i < 5000; i++ )
        {
            Positions[i] = vec;
        }
    }

    public float Speed => speed;

    public int Level
    {
        set
        {
            // Lowering the level only lowers the number and the speed; parts are added when it
            // rises but never removed.
            if ( value >= GameController.Instance.balanceData.maximumLevel ) value = GameController.Instance.balanceData.maximumLevel;
            while ( this.level < value )
            {
                this.level++;
                this.AddSnake();
            }

            this.level  = value;
            levelText.text = value.ToString();

            // Example with the defaults: level 10 gives 8 × 1.02^10 ≈ 9.75.
            this.speed = GameController.Instance.balanceData.initialSpeed * Mathf.Pow( GameController.Instance.balanceData.additionalSpeedRatio, Level );
            speed = Mathf.Min( speed, GameController.Instance.balanceData.maximumSpeed );
        }
        get { return this.level; }
    }

    void FixedUpdate () 
    {
        // 모드가 Freeze인 경우에는 어떤 변화도 주지않음
        if(this.status == SnakeStatus.Freeze)
        {
            return;
        }
        
        // Inserts three samples per step, newest first: the current position, then points one
        // third and two thirds back toward the previous position. The second Lerp reads
        // Positions[1] because the first insert has already shifted the previous position there.
        Positions.Insert( 0, Vector3.Lerp( transform.position, Positions[0], 0.66f ) );
        Positions.Insert( 0, Vector3.Lerp( transform.position, Positions[1], 0.33f ) );
        Positions.Insert( 0, transform.position );
        while ( Positions.Count > 5000 ) Positions.RemoveAt( Positions.Count-1 );

        if ( feverMode )
        {
            // Blinks the chain by switching each step between a transparent tint and the fever
            // color.
            if ( SnakeColor.a == 255 ) SnakeColor = new Color32( 0, 0, 0, 0 );
            else SnakeColor = Utilities.ToColor32( "00ff18ff" );
        }

        switch ( this.status )
        {
            case SnakeStatus.Active :
                holder.transform.localEulerAngles = new Vector3( 0, 0, Vector2.SignedAngle( Vector2.up, Velocity ) );
                levelText.transform.localEulerAngles = new Vector3( 0, 0, -holder.transform.localEulerAngles.z );

                if ( Velocity.magnitude < 0.01f )
                    Velocity = Vector2.up;
                lastVelocity = Velocity;
                break;
            case SnakeStatus.Hold :
                // Resumes only once the target block is deactivated and out of life, reusing the
                // direction saved while Active.
                if ( targetBlock != null && targetBlock.gameObject.activeSelf == false && targetBlock.Life <= 0)
                {
                    this.targetBlock = null;
                    this.Velocity = LastVelocity;
                    this.Status = SnakeStatus.Active;
                }
                break;
        }
    }

    public void AddSnake()
    {
        // Pop-in: scale 0 at once, 1.5 over 0.05s, then 1 over 0.05s after a 0.1s delay, while the
        // material fades in from white.
        SnakePart child = Instantiate(this.snakePartPrefab).GetComponent<SnakePart>();
        child.transform.DOScale( 0, 0 );
        child.transform.DOScale( 1.5f, 0.05f ).SetEase( Ease.OutSine );
        child.transform.DOScale( 1f, 0.05f ).SetEase( Ease.InSine ).SetDelay( 0.1f );
        child.spriteRenderer.material.DOColor( Color.white, 0.3f ).From().SetEase( Ease.OutSine );
        Tail.AddPart ( child, skinData );
        child.spriteRenderer.sprite = skinData.GetBodySpriteByIndex ( child.index );
        
        if(GameController.Instance.currentState == GameState.Playing)
            GameController.Instance.effectManager.PlayEffect("Upgrade", child.transform.position);
    }
}
