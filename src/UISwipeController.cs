/*
 * Pages laid out 960 units apart: page i is shown by moving this transform to local x -960*i.
 * While Active, a left swipe moves to the next page and a right swipe to the previous one.
 */
using DG.Tweening;
using UnityEngine;

public class UISwipeController : MonoBehaviour
{
	private const float PAGE_WIDTH = 960f;

	public SwipeListener swipeListener;
	public int pageCount = 4;

	private int currentPage;
	private bool active;

	void Awake()
	{
		swipeListener.OnSwipeLeft = () => { if (active) MoveToPage(currentPage + 1); };
		swipeListener.OnSwipeRight = () => { if (active) MoveToPage(currentPage - 1); };
	}

	public int CurrentPage
	{
		get { return currentPage; }
	}

	public bool Active
	{
		set { active = value; }
	}

	public void MoveToPage(int page)
	{
		currentPage = Mathf.Clamp(page, 0, pageCount - 1);
		transform.DOKill();
		transform.DOLocalMoveX(-PAGE_WIDTH * currentPage, 0.3f).SetEase(Ease.OutSine);
	}

	public void SetCurrentPage(int page)
	{
		currentPage = Mathf.Clamp(page, 0, pageCount - 1);
		transform.DOKill();
		transform.localPosition = new Vector3(-PAGE_WIDTH * currentPage, transform.localPosition.y, transform.localPosition.z);
	}
}
