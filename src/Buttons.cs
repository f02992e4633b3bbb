/*
 * Turns a sprite with a 3D collider into a pressable button, hit-tested by raycasting from a
 * camera, using touch input on iOS and Android and the left mouse button elsewhere. Start can
 * rescale the object's width and x position for the current screen aspect ratio, then records the
 * resulting scale as the rest size. While pressed, Update swaps in the second sprite and eases the
 * scale down by the offsets. On release it restores both and raises TouchDown_Click_Event if the
 * ray still hits the button. SetActive stops all input handling, while SetDisable only suppresses
 * the visual feedback.
 */
using UnityEngine;
 
public class Buttons : MonoBehaviour {
	/// <summary>
	/// Raised on release with this button's GameObject, only when the press began on it and the
	/// release ray still hits it; it is raised even while disabled.
	/// </summary>
	public event System.Action<GameObject> TouchDown_Click_Event;
	public Sprite texture1;
	public Sprite texture2;
	 
    /// <summary>
    /// When false, Update skips all input reading, so presses and clicks are ignored.
    /// </summary>
    bool isActive = true;
	bool isTouchDown;
	public bool hasTexture;
    bool disabled;
	SpriteRenderer render;
	public Camera cam;

	/// <summary>
	/// Transform hit when the press began, or null when no press is in progress; it is shared by
	/// all touches, so an Ended touch from any finger completes the press.
	/// </summary>
	Transform selected;
	/// <summary>
	/// Rest scale captured in Start after any resolution scaling; press animations shrink from and
	/// return to these values.
	/// </summary>
	float px;
	float py;
	void Start () {
		
		// Falls back to the camera tagged HUDCamera, because Update builds a ray from this camera
		// every frame.
		if (cam == null){
			cam = GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>();
		}
		
		
		// Must run before px and py are read, otherwise releasing a button would animate it back
		// to its unscaled size.
		if(MultiresScale && MultiresPosition){
			makeMultiresolution(true,true);
		}
		else if(MultiresPosition){
			makeMultiresolution(false,true);
		}
		else if(MultiresScale){
			makeMultiresolution(true,false);
		}
			 
		px = transform.localScale.x;
		py = transform.localScale.y;
		 
		render = (SpriteRenderer)gameObject.GetComponent<SpriteRenderer>().GetComponent<Renderer>();
		
	}
    
     

	public void SetActive(bool s){
		isActive = s;
	}
	 
	public bool GetActive(){
		return isActive;
	}
	public void SetDisable(bool s){
		disabled = s;
	}
	public bool isDisabled(){
		return disabled;
	}
	public void Normal(){
		if(hasTexture)
			render.sprite = texture1;
	}
	public void Selected(){
		if(hasTexture)
			render.sprite = texture2;
	}
	
	
	void Update(){
		if(isActive){
		// Mouse ray by default; on mobile it is replaced by each touch's own ray. Raycasts reach
		// 100 units and use 3D physics, so the button needs a 3D collider.
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit ;
		
		
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android){
		for(int i = 0;i < Input.touchCount;i++){
			Touch touch = Input.GetTouch(i);
			
			ray = cam.ScreenPointToRay(touch.position);
			
			if(touch.phase == TouchPhase.Began){
			if(Physics.Raycast(ray,out hit,100)){
				if(hit.collider.transform == transform){
					selected = transform;
					isTouchDown = true;
					if(!disabled){
                       
                        
						if(hasTexture)
							render.sprite = texture2;
					// With the defaults, a rest scale of 1 eases to 0.5 on both axes over 0.4
					// seconds.
					iTween.ScaleTo(gameObject, iTween.Hash("x", px - offsetX,"y",py - offsetY, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
					}
				}
				
			}
			}
			else if(touch.phase == TouchPhase.Moved){

				// Sliding off the button restores rest scale and sprite; sliding back shrinks it
				// again because isTouchDown stays set.
				if(selected && !disabled){
					if(isTouchDown && Physics.Raycast(ray,out hit,100) && selected == hit.collider.transform){
						if(hasTexture)
							render.sprite = texture2;
						iTween.ScaleTo(gameObject, iTween.Hash("x", px - offsetX,"y",py - offsetY, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
					} else {
						if(hasTexture)
							render.sprite = texture1;
						iTween.ScaleTo(gameObject, iTween.Hash("x", px,"y",py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
					}
				}
			}
			else if(touch.phase == TouchPhase.Ended){
				if(selected){
				if(isTouchDown){
					isTouchDown = false;
					if(!disabled){
					iTween.ScaleTo(gameObject, iTween.Hash("x", px,"y",py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
					if(hasTexture)
						render.sprite = texture1;
					}
				}
				 
					if(Physics.Raycast(ray,out hit,100)){
						 // The click only counts when the release ray hits the transform the press
						 // began on, so dragging off and releasing cancels it.
						 if(TouchDown_Click_Event!=null && selected == hit.collider.transform){
							TouchDown_Click_Event(gameObject.transform.gameObject);
						}
					}
				 
				selected = null;
				}
			}
		}
		} else {
		
		
		if(Input.GetMouseButtonDown(0)){
			if(Physics.Raycast(ray,out hit,100)){
				if(hit.collider.transform == transform){
					selected = transform;
					isTouchDown = true;
					if(!disabled){
						if(hasTexture)
							render.sprite = texture2;
					iTween.ScaleTo(gameObject, iTween.Hash("x", px - offsetX,"y",py - offsetY, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
					}
				}
			}
		}
		// GetMouseButton is also true on the press frame, so this check runs right after the press
		// block; the release frame falls through to the else branch.
		if(Input.GetMouseButton(0)){
				if(selected && !disabled){
					if(isTouchDown && Physics.Raycast(ray,out hit,100) && selected == hit.collider.transform){
						if(hasTexture)
							render.sprite = texture2;
						iTween.ScaleTo(gameObject, iTween.Hash("x", px - offsetX,"y",py - offsetY, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
					} else {
						if(hasTexture)
							render.sprite = texture1;
						iTween.ScaleTo(gameObject, iTween.Hash("x", px,"y",py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
					}
				}
			}
			else if(Input.GetMouseButtonUp(0)){
				if(selected){
				
					if(isTouchDown){
						isTouchDown = false;
						if(!disabled){
						iTween.ScaleTo(gameObject, iTween.Hash("x", px,"y",py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
						if(hasTexture)
							render.sprite = texture1;
						}
					}
					if(Physics.Raycast(ray,out hit,100)){
						 if(TouchDown_Click_Event!=null && selected == hit.collider.transform){
							TouchDown_Click_Event(gameObject.transform.gameObject);
						}
					}
					selected = null;
				}
			}
			
		}
	}
	}
	
	Rect createRect(){
		// Screen y is flipped against Screen.height to get a top-left origin, centring the
		// rectangle on the button's projected position.
		Rect r = new Rect(cam.WorldToScreenPoint(transform.position).x - Utils1.getX(render.sprite.rect.width)/2f,Screen.height - cam.WorldToScreenPoint(transform.position).y - Utils1.getY(render.sprite.rect.height)/2f,Utils1.getX(render.sprite.textureRect.width),Utils1.getY(render.sprite.textureRect.height));
		return r;
	}
	
	
	public void makeMultiresolution(bool MultiresScale, bool MultiresPosition){
		 
		
		float scn_width = Screen.width;
		float scn_height = Screen.height;
		 
		float sx = transform.localScale.x;
		float sy = transform.localScale.y;
		 
		// With the 800x480 reference on a 1920x1080 screen, a scale of 1 becomes 1 * 480 / 800 *
		// 1920 / 1080, about 1.07; the float scale comes first, so no integer division happens.
		float scaledX = sx* DefaultScreenHeight / DefaultScreenWidth * scn_width /scn_height;
		float scaledY = sy * DefaultScreenHeight / DefaultScreenWidth * scn_width /scn_height;
		 
		 
		 
		if(MultiresScale){
			// Without maintainAspectRation only the x scale changes, stretching the sprite
			// horizontally.
			if(!maintainAspectRation)	
				transform.localScale = new Vector3(scaledX,transform.localScale.y,transform.localScale.z);
		     else
				transform.localScale = new Vector3(scaledX,scaledY,transform.localScale.z);	
		   }
		    
		   
		if(MultiresPosition){
     	
			// Only x is moved, by the same aspect factor as the scale, so positions spread or
			// shrink in step with the widths.
			float scaledPosX = transform.localPosition.x * DefaultScreenHeight / DefaultScreenWidth * scn_width /scn_height ;
			transform.localPosition = new Vector3(scaledPosX,transform.localPosition.y,transform.localPosition.z);
    	    
	       }
		
	}
	
	
	
	public bool MultiresPosition = true;
	public bool MultiresScale = true;
	/// <summary>
	/// Amount subtracted from the rest scale while pressed.
	/// </summary>
	public float offsetX = 0.5f;
	public float offsetY = 0.5f;
	/// <summary>
	/// Reference resolution; only the ratio of height to width enters the formulas.
	/// </summary>
	public int DefaultScreenHeight = 480;
	public int DefaultScreenWidth = 800; 
	public int Tagging;
	public bool maintainAspectRation;
}
