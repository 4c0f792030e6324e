/*
 * One pickable block type in the editor's item chooser; a tap or click calls OnClicked.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace stageeditor
{
	public class ChooserItem : MonoBehaviour, IPointerClickHandler
	{
		public System.Action OnClicked;
		public int index;
		public BlockType blockType;

		void OnMouseDown()
		{
			if (OnClicked != null)
				OnClicked();
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			OnMouseDown();
		}
	}
}
