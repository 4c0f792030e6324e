/*
 * Empty component; its Start and Update have no bodies.
 */
using UnityEngine;

public class MissileUI : MonoBehaviour
{
	void Start()
	{

	}

	void Update()
	{

	}
}
