/*
 * Base class for the horizontally paged drawer menus: each page is one screen wide, and its rect
 * follows the drawer's x and y. UpdateScroll adds a vertical drag scroll with a dead zone and
 * inertia for the active page. It writes scrollViewVector and raises Core.BLOCK, so item taps are
 * ignored once a drag has started.
 */
using UnityEngine;

public class GUI_MENU : MonoBehaviour {

	public bool visible = true;

	private bool _active = false;
    

        private int id;
	private float xPos;
	private float yPos;
	private float width;
	private float height;
	private Rect rect;



   private float _startY;
    private float _startMenuY;
    bool _mouseDown = false;

    public bool itemBlock = false;

    public float scrollSpeed = 0;
    private float previewMouseYPos = 0;

    private bool scrolled = false;

	// Use this for initialization
	void Start () {

	}



    public Vector2 scrollViewVector = Vector2.zero;

	public void Init(int idValue){
		id = idValue;
		width = Screen.width;
		height = 200;
		
		// Page id sits id screen widths to the right, and setXPosition adds the drawer offset;
		// page 2 on a 1024-wide screen is on screen when the drawer x is -2048.
		xPos = id*width;
		yPos = Screen.height-height;
		
		rect = new Rect(xPos, yPos, width, height);
	}


	
	public Rect getRect(){
		return rect;
	}
	
	public void setXPosition(float px){
		rect.x = px + id*width;
				
		rect.y = GUI_Drawer.getYPos();
	}

	public void drawBackground(){
	}

    public void active()
    {
        _active = true;
    }

    public void deactive()
    {
        _active = false;

    }

    public bool isActive()
    {
        return _active;
    }


    public void UpdateScroll() {

        setXPosition(GUI_Drawer_Menu.getXPos());

        if (!isActive())
            return;
 


        if (Input.GetMouseButtonDown(0) && !_mouseDown)
        {
            // Mouse y counts from the bottom and GUI y from the top, so only presses below the
            // drawer top start a drag: with a screen height of 768 and a drawer y of 568, mouse y
            // must be under 200.
            if (Input.mousePosition.y < Screen.height - GUI_Drawer.getYPos())
            {

                _startY = Input.mousePosition.y;
                _startMenuY = scrollViewVector.y;

                previewMouseYPos = Input.mousePosition.y;

                _mouseDown = true;

                scrollSpeed = 0;
                scrolled = false;

                Core.BLOCK = false;
            }
        }

        if (Input.GetMouseButtonUp(0) && _mouseDown)
        {
            _mouseDown = false;
            scrolled = false;
        }



        if (_mouseDown)
        {
          float posY = Input.mousePosition.y - _startY;
          
            // Dead zone: once the drag passes Core.yLockSize, _startY moves by that size so
            // scrolling starts from zero. With a size of 20, a start of 100 and the mouse at 125,
            // the offset becomes 5.
            if (Mathf.Abs(posY) > Core.yLockSize && !scrolled)
            {
                if (posY > 0)
                    _startY += Core.yLockSize;
                else
                    _startY -= Core.yLockSize;

                scrolled = true;
            }
          
            if (scrolled)
            {
                if (posY > 0)
                    posY = Input.mousePosition.y - _startY;
                else
                    posY = Input.mousePosition.y - _startY;
          

                Core.BLOCK = true;
            }

            // Speed follows the per-frame mouse delta, divided by 3 and damped by 0.75. After
            // release it keeps moving the view, decaying by 0.95 each frame.
            scrollSpeed += (Input.mousePosition.y - previewMouseYPos) / 3f;
            scrollSpeed *= 0.75f;


            previewMouseYPos = Input.mousePosition.y;

          
          
            // While GUI_Drawer_Menu.xLock is set, the view does not follow the drag.
            if (scrolled && !GUI_Drawer_Menu.xLock)
            {
                itemBlock = true;
                if (posY > 0)
                    scrollViewVector.y = _startMenuY + posY;
                else
                    scrollViewVector.y = _startMenuY + posY;
            }
            else
                itemBlock = false;
          

        }
        else
        {
            scrollViewVector.y += scrollSpeed;
            scrollSpeed *= 0.95f;
        }

    

    }
}
