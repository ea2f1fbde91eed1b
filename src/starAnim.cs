using UnityEngine;

/// <summary>
/// Fades the sprite's alpha between 0 and 1 and back, one full cycle every 2/speed seconds.
/// </summary>
public class starAnim : MonoBehaviour 
{
	tk2dSprite sprite;
	Color c;
	public float alpha;
	public float speed = 1.0f;
	
    // Use this for initialization
    void Start () 
	{
		sprite = GetComponent<tk2dSprite>();
		
		c = sprite.color;
		c.a = alpha;
		
		sprite.color = c;
	}
	
    // Update is called once per frame
    void Update () 
	{
		alpha = Mathf.PingPong(Time.time * speed, 1.0f);
		c.a = alpha;
		
		sprite.color = c;
	}
}
