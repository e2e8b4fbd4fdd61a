/*
 * Bursts a tile into nine textured pieces in a 3x3 grid. Each piece drifts sideways at a random
 * speed, arcs along world Z, and shrinks to nothing over duration. After 1.2 times duration, the
 * object is handed back to boomControl.SetBoom. Boom places the object at height yBoom and then
 * runs Reset, which lays out the pieces and starts one Jump per piece plus the return timer.
 */
using UnityEngine;
using System.Collections;

public class OrangeMest : MonoBehaviour
{
	#region PUBLIC
	public Transform[] listTrans;
	public Renderer[] listRender;
	public float unit;
	public float duration;
	public float unitDegree;
	public float speedRange;
	public float JumpHeightMin;
	public float jumpHeightMax;
	public float JumpTimeMin;
	public float JumpTimeMax;
	public float yBoom;
	#endregion
	private float speedY;
	public void Boom(Vector3 pos, Texture tex)
	{
		transform.position = new Vector3(pos.x, yBoom, pos.z);
		Reset(tex);

	}
	
	/// <summary>
	/// listTrans and listRender need at least nine entries. Index runs row by row, so with unit 1,
	/// index 0 sits at (-1,-1) and index 8 at (1,1).
	/// </summary>
	private void Reset(Texture tex)
	{
		int index = 0;
		float startX = -unit;
		float startY = -unit;
		for (int j = 0; j < 3; j ++)
		{
			for (int i = 0; i < 3; i ++)
			{
				// The tiny random z offset keeps overlapping pieces from sharing one depth.
				listTrans[index].localPosition = new Vector3(startX, startY, Random.Range(-0.02f, 0.02f));
				listTrans[index].localScale = Vector3.one;
				listRender[index].material.SetTexture("_MainTex", tex);
				StartCoroutine(Jump(listTrans[index], index));
				startX += unit;
				index ++;
			}
			startX = -unit;
			startY += unit;
		}
		StartCoroutine(WaitReturn());

	}
	
	
	IEnumerator WaitReturn()
	{
		// The extra 20% lets every Jump finish shrinking before the object is returned.
		yield return new WaitForSeconds(duration*1.2f);
		SetBoom();
	}
	
	private void SetBoom()
	{
		MainObjControl.Instant.boomControl.SetBoom(this.gameObject);
	}
	private float GetR
	{get{ return Random.Range(-1f, 1f);}}
	IEnumerator Jump(Transform box, int index)
	{
		float timeJumpCounter = 0f;
		float speedX = Random.Range(-speedRange, speedRange);
		
		float JumpHeight = Random.Range(JumpHeightMin, jumpHeightMax);
		float JumpTime = Random.Range(JumpTimeMin, JumpTimeMax);

		while (timeJumpCounter < duration)
		{
			timeJumpCounter += Time.deltaTime;
			box.Translate(new Vector3(speedX * Time.deltaTime, 0f, GetSpeedZ(timeJumpCounter,JumpHeight, JumpTime) * Time.deltaTime) ,Space.World);
			box.localScale = Vector3.Lerp(Vector3.one, Vector3.zero, timeJumpCounter / duration);
			yield return null;
		}
	}
	/// <summary>
	/// Gives the speed of a parabola that peaks at JumpHeight at JumpTime. With height 1 and time
	/// 0.5, speed starts at 4, reaches 0 at 0.5s and turns negative after that.
	/// </summary>
	private float GetSpeedZ(float timeJumpCounter, float JumpHeight, float JumpTime){
		return 2 * JumpHeight/JumpTime - 2 *JumpHeight/(JumpTime*JumpTime) * timeJumpCounter;
	}
}
