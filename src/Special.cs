/*
 * Holds inspector references to three snake pack buttons and four coin buttons; Awake does
 * nothing.
 */
using UnityEngine;

public class Special : MonoBehaviour {

	public SnakePackButton snakePackButton0, snakePackButton1, snakePackButton2;

	public CoinButton coinButton0, coinButton1, coinButton2, coinButton3;

	void Awake()
	{
	}
}
