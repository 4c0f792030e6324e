/*
 * Builds a horizontal UI preview of a snake for a level and skin, replacing the previous preview
 * under snakeHolder.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SnakeDisplayer : MonoBehaviour 
{
    public TextMeshProUGUI levelText;
    public RectTransform snakeHolder;

    public void Setup( int level, SkinData skinData )
    {
        foreach ( RectTransform child in snakeHolder.transform )
            Destroy( child.gameObject );
        
        levelText.text = $"x{level}";

        // The label keeps the real level, but at most 65 pieces are drawn.
        if ( level > 65 ) level = 65;

        // Pieces sit 60 units apart and centered: level 5 gives -120, -60, 0, 60, 120.
        float startX = -(level-1)*60f/2;
        
        for ( int i = 0; i < level; i++ ) 
        {
            GameObject newObject = new GameObject();
            RectTransform rectTransform = newObject.AddComponent<RectTransform>();
            Image image = newObject.AddComponent<Image>();
            if ( i == 0 )
            {
                image.sprite = skinData.headSprite;
            } else
            {
                image.sprite = skinData.GetBodySpriteByIndex(i);
            }
                
            rectTransform.SetParent( snakeHolder, false );
            rectTransform.SetLocalX( startX );
            rectTransform.DORotate( new Vector3( 0, 0, 90 ), 0 );
            // Moving each new piece to the first sibling puts it behind the earlier ones, so the
            // head draws on top.
            rectTransform.SetSiblingIndex(0);
            
            startX += 60f;
        }

        // Level 30 gives 400/900 ≈ 0.44; levels up to 22 hit the 0.6 cap.
        float size = 400f / (30 * level);
        if ( size > 0.6f ) size = 0.6f;
        
        snakeHolder.transform.DOScale( size, 0f );
    }
}
