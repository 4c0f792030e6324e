/*
 * Scene object for one placed editor block, showing its number as text and as a colour from the
 * block colour data. Square and Octa blocks show the number and take its colour, Upgrade shows it
 * with an "x" prefix, and Coin shows nothing.
 */
using UnityEngine;

namespace stageeditor
{
    public class StageEditorItem : MonoBehaviour
    {
        public BlockType blockType;
        public TMPro.TextMeshPro text;
        public SpriteRenderer imageRenderer;
        public BlockColorData blockColorData;

        private Material imageMaterial;

        void Awake()
        {
            // Renderer.material gives this renderer its own material instance, so colouring one
            // block leaves the others unchanged. OnDestroy destroys that instance along with the
            // object.
            imageMaterial = imageRenderer.material;

            if (blockType == BlockType.Octa || blockType == BlockType.Square)
            {
                // New number blocks start with the colour for 5, matching the default number in
                // BlockInfo.
                BlockColor = blockColorData.GetColor(5);
            }
        }

        void OnDestroy()
        {
            Destroy(imageMaterial);
        }

        public void SetNumber(int num)
        {
            if (blockType == BlockType.Square)
            {
                text.text = num.ToString();
                BlockColor = blockColorData.GetColor(num);
            }

            if (blockType == BlockType.Octa)
            {
                text.text = num.ToString();
                BlockColor = blockColorData.GetColor(num);
            }

            // Coin blocks keep their text and colour unchanged.
            if (blockType == BlockType.Coin)
                return;
            
            if (blockType == BlockType.Upgrade)
                text.text = "x" + num.ToString();

        }

        public Color BlockColor
        {
            get
            {
                return imageMaterial.color;
            }
            set
            {
                imageMaterial.color = value;
            }
        }
    }
}
