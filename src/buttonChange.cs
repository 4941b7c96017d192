/*
 * Swaps the sprite to btnSelect when a press starts inside the sprite's on-screen rectangle, and
 * back to btnOrignal on release. The rectangle is rebuilt on each check from the sprite currently
 * shown.
 */
using UnityEngine;

public class buttonChange : MonoBehaviour {
        public Sprite btnSelect;
        public Sprite btnOrignal;
    SpriteRenderer render;
    Vector2 touchPos;
    // Use this for initialization
    void Start () {
            render= transform.GetComponent<SpriteRenderer>();

    }
	
	// Update is called once per frame
	void Update () {
            if (Input.GetMouseButtonDown(0))
            {
                // The y value is flipped so the point uses a top-left origin, the same as the
                // rectangle from createRect.
                touchPos = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
                if (createRect().Contains(touchPos))
                    
                    render.sprite = btnSelect;
            }
            if(Input.GetMouseButtonUp(0))
            {
                // This tests the point stored at the press, not where the button was released.
                if(createRect().Contains(touchPos))
                {
                    render.sprite = btnOrignal;
                }
            }
	}

    Rect createRect()
    {
        // The rectangle is centred on the object's screen position. Its size is the sprite's pixel
        // size scaled from the 800 by 480 layout, so a 100-pixel-wide sprite becomes 200 wide on a
        // 1600-wide screen.
        return new Rect(Camera.main.WorldToScreenPoint(transform.position).x - (Utils.getX(render.sprite.rect.width) / 2),
            Screen.height - Camera.main.WorldToScreenPoint(transform.position).y - (Utils.getY(render.sprite.rect.height) / 2), 
            Utils.getX(render.sprite.rect.width), 
            Utils.getY(render.sprite.rect.height));
    }
}
