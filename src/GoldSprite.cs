/*
 * Flies a GUI coin icon toward a point near (-200, 320) in pixel space. Each frame it covers a
 * deltaTime-scaled share of the remaining gap and grows by 0.5 pixels each way. It destroys itself
 * once within 5 pixels.
 */
using UnityEngine;

public class GoldSprite : MonoBehaviour {

	private Vector2 vA;
    private Vector2 vB;
    private Color _color=new Color();

    private int alphaNum=1;
    private int goldScale=30;

	// Use this for initialization
	void Start () {
       
			vB = new Vector2(-200+Random.Range(-10, 10), 320);
			guiTexture.pixelInset = new Rect(guiTexture.pixelInset.x, Random.Range(30, 50), 20, 20);    
        
        _color = guiTexture.color;
        _color.a = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
		{
			vA = new Vector2(guiTexture.pixelInset.x, guiTexture.pixelInset.y);

			// A Lerp factor of deltaTime × 2, about 0.033 at 60 fps, eases out: each frame closes
			// a fixed fraction of what is left.
			Vector2 vC = Vector2.Lerp(vA, vB, Time.deltaTime*2);

			float scale_width=guiTexture.pixelInset.width+0.5f;
			float scale_height=guiTexture.pixelInset.height+0.5f;


			guiTexture.pixelInset = new Rect(vC.x, vC.y,scale_width,scale_height);


			if(_color.a>=1)
			{
				alphaNum=-1;
			}

            _color.a += 0.03f*alphaNum;
            float distance=Vector2.Distance(vA, vB);
			if (distance<5)
			{
				Destroy(gameObject);
			}
		}
	}
}
