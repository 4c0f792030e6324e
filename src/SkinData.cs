using UnityEngine;

[CreateAssetMenu(fileName = "SkinData", menuName = "Data/SkinData")]
public class SkinData : ScriptableObject
{
    public string id;
    public SkinTier tier;
    public Sprite headSprite;
    public Sprite[] bodySprites;
    public Sprite largeSprite;
    public Color skinColor = Color.white;

    public Sprite GetBodySpriteByIndex(int index)
    {
        return bodySprites[index % bodySprites.Length];
    }
}
