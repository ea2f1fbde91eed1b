/*
 * Changes the material alpha on a repeating timer started in Start. Without fadeout it adds 0.1
 * every effectSpeed seconds; with fadeout it subtracts 0.01 every 0.01 seconds.
 */
using UnityEngine;
 
public class FadeOutEffect : MonoBehaviour 
{
	Color c;
	public bool fadeout = false;
	
	Color textureColor;
	
	public float effectSpeed;
	public float energyDrainSpeed = 0.1f;
	
	void Start () 
	{
		GetComponent<MeshRenderer>().enabled = true;
		c = renderer.material.color;
		c.a = 0;
		
		Effect();
	}
	
	void Update () 
	{
		Debug.Log("I farted bad!");
	}
	
	void DiminishAlpha()
	{
		textureColor = renderer.material.color; 
		
		// fadeout is read again on every tick, so toggling it later flips the direction but keeps
		// the interval chosen in Start.
		if (!fadeout)
		{
			textureColor.a += 0.1f;
		}
		else
		{
			textureColor.a -= 0.01f;
		}
		
		renderer.material.color = textureColor; 
	}
	
	void Effect()
	{
		if (!fadeout)
		{
		InvokeRepeating("DiminishAlpha", 0.01f, effectSpeed);
		}
		else
		{
			InvokeRepeating("DiminishAlpha", 0.001f, 0.01f);
		}
	}
}
