/*
 * Forms the snake as a linked chain of parts, each placing itself every physics step at a point in
 * the head's position history picked by its index. Head and Tail walk the links recursively, and
 * color, explosion and destruction pass from a part down to its child.
 */
using System;
using UnityEngine;
using DG.Tweening;
using UnityEngine.Serialization;

public class SnakePart : MonoBehaviour {
    public enum SnakeType
    {
        Head,
        Tail
    }

    public Transform holder;

    private Vector3 velocity;

	[NonSerialized] [HideInInspector]
	public SnakePart parent;
	[NonSerialized] [HideInInspector]
	public SnakePart child;
	[NonSerialized] [HideInInspector]
	public SpriteRenderer spriteRenderer;

    public int index;
	[NonSerialized] [HideInInspector]
	public SnakeType snakeType = SnakeType.Tail;

	protected void Awake () {
		this.spriteRenderer = holder.GetComponent<SpriteRenderer>();
		this.spriteRenderer.sortingOrder = 3000;
    }

    void OnDestroy()
    {
        if(this.child != null)
            Destroy( this.child.gameObject );
    }
    
	public void AddPart(SnakePart part, SkinData skinData = null)
	{
		part.parent = this;
		this.child = part;
        // Sorting order falls by one per index so parts nearer the head draw on top; calling
        // FixedUpdate places the part at once.
        child.index = index + 1;
	    child.spriteRenderer.sortingOrder = 3000 - child.index;
        child.FixedUpdate();
    }

    public Color32 SnakeColor
    {
        set
        {
            this.spriteRenderer.material.color = value;
            if ( this.child != null )
                this.child.SnakeColor = value;
        }
        get { return this.spriteRenderer.material.color; }
    }

	public Vector3 Velocity
	{
		set 
		{ 
			this.velocity = value; 
		}
		get { return this.velocity;}

    }

	public Snake Head
	{
		get
		{
			if(this.parent == null)
			{
				return this as Snake;
			}
			else return parent.Head;
		}
	}

	public SnakePart Tail
	{
		get
		{
			if(this.child == null)
			{
				return this;
			}
			else return child.Tail;
		}
	}

	public void FixedUpdate()
	{
		// An index outside the history throws and is swallowed, leaving the part where it was.
		try {
            // Reading fewer entries apart as speed rises keeps the spacing in space similar; at
            // speed 8 the gap is 6, so part 1 reads entries 3 and 4.
            int snakeGap = MathUtils.ToInt ( 48f / Head.Speed );
            Vector3 current = Head.Positions[index * snakeGap - 3];
            Vector3 next = Head.Positions[index * snakeGap - 3 + 1];
            
            transform.position = current;
            holder.transform.localEulerAngles = new Vector3 ( 0, 0, Vector2.SignedAngle ( Vector2.up, current - next ) );
		}
		catch {}
	}

    public void Explode()
    {
        GameController.Instance.effectManager.PlayEffect("Die", transform.position);
        
        if(this.child != null)
            this.child.Explode();
        gameObject.SetActive(false);
    }

}
