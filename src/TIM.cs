/*
 * Runs a place-then-simulate physics scene from mouse clicks or touches: each frame, a raycast
 * from the main camera is matched by object name against template items, control buttons and the
 * background. While paused, a background hit clones the selected template into the scene and
 * records it in the item2 arrays, and a hit on a Player-tagged object selects it and drags it
 * inside a clamped area. The play button turns on gravity for Player-tagged bodies and calls
 * ItemPlacementMoved to save the layout; the pause button freezes them and calls ItemPlacementBack
 * to restore it. Mouse input is handled only when no touch is present, and both paths obey one
 * shared cooldown.
 */
using UnityEngine;

public class TIM : UnityEngine.MonoBehaviour
{
    
    /// <summary>
    /// Template objects assigned in the inspector; Update compares itemSelected to them by
    /// reference to decide what a background click clones.
    /// </summary>
    public UnityEngine.Transform redBall;
    
    public UnityEngine.Transform bowlingBall;
    
    public UnityEngine.Transform tennisBall;
    
    public UnityEngine.Transform woodenBox;
    
    public UnityEngine.Transform plank;
    
    public UnityEngine.Transform rubberBall;
    
    public UnityEngine.Transform seesaw;
    
    public UnityEngine.Transform baloon;
    
    /// <summary>
    /// Shows the last hit object's name, a newly placed item's name, or the first touch's movement
    /// delta.
    /// </summary>
    public UnityEngine.TextMesh infoText;
    
    /// <summary>
    /// Either a template or a placed clone; after BtnRemove it may refer to a destroyed object,
    /// which Unity compares equal to null, so the null checks in Update skip it.
    /// </summary>
    private UnityEngine.Transform itemSelected;
    
    /// <summary>
    /// Time.time before which all click and touch handling is skipped; each placement pushes it
    /// minTimeUntilNextAction seconds ahead.
    /// </summary>
    private float actionCooldown;
    
    private float minTimeUntilNextAction;
    
    private UnityEngine.Ray ray;
    
    private UnityEngine.RaycastHit rayCastHit;
    
    /// <summary>
    /// True while the simulation runs; placing, selecting by tag and dragging all need it false.
    /// </summary>
    private bool play;
    
    /// <summary>
    /// Set when a Player-tagged item is grabbed, cleared by placement, removal and play, and read
    /// by the follow step each frame.
    /// </summary>
    private bool drag;
    
    /// <summary>
    /// Ten slots, so Start expects no more than ten GameController-tagged objects.
    /// </summary>
    private UnityEngine.Vector3[] itemPlace = new UnityEngine.Vector3[10];
    
    private UnityEngine.GameObject[] item = new UnityEngine.GameObject[10];
    
    /// <summary>
    /// Placed clones, their positions and rotations. The arrays start with 30 entries and grow by
    /// 30 whenever placing an item finds them full.
    /// </summary>
    private UnityEngine.Vector3[] itemPlace2 = new UnityEngine.Vector3[30];
    
    /// <summary>
    /// Clones in placement order; slots are never cleared, so a removed clone leaves a null entry
    /// that items still counts.
    /// </summary>
    private UnityEngine.GameObject[] item2 = new UnityEngine.GameObject[30];
    
    /// <summary>
    /// Written only by ItemPlacementMoved when play is pressed, and read back by ItemPlacementBack
    /// on pause.
    /// </summary>
    private UnityEngine.Quaternion[] itemRotation2 = new UnityEngine.Quaternion[30];
    
    /// <summary>
    /// Number of used slots in the three item2 arrays, and the index the next placement writes.
    /// </summary>
    private int items;
    
    // Use this for initialization
    public virtual void Start()
    {
        // With the red ball preselected, the first background click while paused places a red ball
        // clone.
        itemSelected = this.redBall;
        // One second of cooldown after each placement.
        minTimeUntilNextAction = 1;
        // A timeScale of 1 makes physics and Time.deltaTime run at normal rate from the start.
        UnityEngine.Time.timeScale = 1;
        int c = 0;
        // Every GameController-tagged object and its starting position are copied into item and
        // itemPlace, in the order the search returns them.
        UnityEngine.GameObject[] go = UnityEngine.GameObject.FindGameObjectsWithTag("GameController");
         foreach (UnityEngine.GameObject go_item in go)
        {
            print(go_item.name);
            if ((go_item != null))
            {
                this.item[c] = go_item.gameObject;
				this.itemPlace[c] = go_item.transform.position;
				print(go_item.transform.position);
                // c advances only when an object is stored, so the arrays fill from index 0
                // without gaps.
                c = (c + 1);
            }
        }
    }
    
    // Update is called once per frame
    public virtual void Update()
    {
	    
		// detect android escape key down
		if ( Input.GetKeyUp(KeyCode.Escape) )
			Application.LoadLevel("PongMenu");
        
        // Mouse input is read only while no finger touches the screen, so a touch that Unity also
        // reports as a mouse press is handled once, by the touch branch.
        if ((Input.touchCount == 0))
        {
            if (Input.GetMouseButton(0))
            {
                // Nothing is handled until the cooldown has passed, so after a placement a held
                // button cannot place, select or drag for one second.
                if ((UnityEngine.Time.time > actionCooldown))
                {
                    this.ray = UnityEngine.Camera.main.ScreenPointToRay(Input.mousePosition);
                    // Only the nearest collider along the ray counts: a template or item in front
                    // of the background keeps the background from being hit.
                    if (Physics.Raycast(ray, out rayCastHit))
                    {
                        
						// Background and the rotate, play and pause buttons leave the text
						// unchanged, so the last item name stays visible while those are held.
						if(rayCastHit.transform.name != "Background" 
							  && rayCastHit.transform.name != "BtnRotateLeft" && rayCastHit.transform.name != "BtnRotateRight" 
							      && rayCastHit.transform.name != "BtnPlay" && rayCastHit.transform.name != "BtnPause")
							infoText.text = rayCastHit.transform.name;
		                
		                // The hit object's name chooses which template field to select; the hit
		                // transform itself is selected only by the Player-tag check further down.
		                if ((rayCastHit.transform.name == "RedBall")) {
		                    itemSelected = redBall;
		                }
		                
		                if ((rayCastHit.transform.name == "BowlingBall")) {
		                    itemSelected = bowlingBall;
		                }
		                
		                if ((rayCastHit.transform.name == "TennisBall")) {
		                    itemSelected = tennisBall;
		                }
		                
		                if ((rayCastHit.transform.name == "WoodenBox")) {
		                    itemSelected = woodenBox;
		                }
		                
		                if ((rayCastHit.transform.name == "Plank")) {
		                    itemSelected = plank;
		                }

		                if ((rayCastHit.transform.name == "RedBall")) {
		                    itemSelected = redBall;
		                }

		                if ((rayCastHit.transform.name == "Seesaw")) {
		                    itemSelected = seesaw;
		                }

		                // Pausing freezes every Player-tagged body and then restores the positions
		                // and rotations saved when play started, so each run begins from the same layout.
		                if ((rayCastHit.transform.name == "BtnPause" && play == true)) {
		                    foreach (UnityEngine.GameObject player in UnityEngine.GameObject.FindGameObjectsWithTag("Player"))
		                    {
		                        ((UnityEngine.Rigidbody)player.transform.gameObject.GetComponent(typeof(UnityEngine.Rigidbody))).isKinematic = true;
		                        ((UnityEngine.Rigidbody)player.transform.gameObject.GetComponent(typeof(UnityEngine.Rigidbody))).useGravity = false;
		                        // play is cleared inside the loop, so with no Player-tagged object
		                        // in the scene a pause press leaves the state playing.
		                        play = false;
		                    }
							// The bodies are made kinematic first, so gravity does not move them
							// again after their positions and rotations are restored.
							ItemPlacementBack();
		                }
		                
		                // Play releases every Player-tagged body; plank and seesaw clones stay
		                // kinematic, so they hold their place as fixed surfaces while the rest
		                // fall.
		                if ((rayCastHit.transform.name == "BtnPlay" && play == false)) {
		                    foreach (UnityEngine.GameObject player in UnityEngine.GameObject.FindGameObjectsWithTag("Player"))
		                    {
								if(player.name != "Plank(Clone)" && player.name != "Seesaw(Clone)")			                        
									((UnityEngine.Rigidbody)player.transform.gameObject.GetComponent(typeof(UnityEngine.Rigidbody))).isKinematic = false;
								((UnityEngine.Rigidbody)player.transform.gameObject.GetComponent(typeof(UnityEngine.Rigidbody))).useGravity = true;
		                        play = true;
		                        drag = false;
		                    }
		                    // The layout is saved as play starts, before physics moves anything,
		                    // giving the next pause a layout to return to.
		                    ItemPlacementMoved();
		                }
		                
						// If the selection is still one of the templates, its tag is not Player
						// and removal does nothing. A selected item already removed is skipped
						// here and by the rotate buttons, and is no longer dragged.
						if ((rayCastHit.transform.name == "BtnRemove" && itemSelected != null && itemSelected.tag == "Player")) {
		                    // Destroy takes effect at the end of the frame; the item2 slot keeps
		                    // the reference, which then reads as null.
		                    UnityEngine.Object.Destroy(itemSelected.gameObject);
		                    drag = false;
		                }

		                // Only plank clones turn. Each frame the button is held, Slerp closes a
		                // deltaTime*2 fraction of the gap to 30 degrees about Z: at 60 frames per
		                // second that is about 3%, so the plank eases toward 30 without passing
		                // it.
		                if ((rayCastHit.transform.name == "BtnRotateLeft" && itemSelected != null && itemSelected.name == "Plank(Clone)")) {
		                    itemSelected.transform.rotation = UnityEngine.Quaternion.Slerp(itemSelected.transform.rotation, UnityEngine.Quaternion.Euler(0, 0, 30), (UnityEngine.Time.deltaTime * 2));
		                }

		                // Same easing toward -30 degrees, turning the plank the other way.
		                if ((rayCastHit.transform.name == "BtnRotateRight" && itemSelected != null && itemSelected.name == "Plank(Clone)")) {
		                    itemSelected.transform.rotation = UnityEngine.Quaternion.Slerp(itemSelected.transform.rotation, UnityEngine.Quaternion.Euler(0, 0, -30), (UnityEngine.Time.deltaTime * 2));
		                }

		                // Placement needs the ray to hit the background while paused, and the
		                // selection must be a template: once a clone is selected, background
		                // clicks place nothing until a template is chosen again.
		                if ((rayCastHit.transform.name == "Background" && play == false)) {
		                    if ((((((itemSelected == redBall) 
		                                || (itemSelected == bowlingBall)) 
		                                || (itemSelected == tennisBall)) 
		                                || (itemSelected == plank)) 
		                                || (itemSelected == woodenBox))) {
		                        // The clone appears 2 units along -Z from the hit point and
		                        // becomes the selection, which is why the next background click
		                        // does not place another.
		                        itemSelected = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate(itemSelected, (rayCastHit.point + new UnityEngine.Vector3(0, 0, -2)), itemSelected.transform.rotation)));
		                        // The three arrays grow together by 30 when full: the 31st
		                        // placement enlarges them from 30 to 60 slots.
		                        if ((this.items == this.item2.Length)) {
		                            System.Array.Resize(ref this.item2, (this.items + 30));
		                            System.Array.Resize(ref this.itemPlace2, (this.items + 30));
		                            System.Array.Resize(ref this.itemRotation2, (this.items + 30));
		                        }
		                        this.item2[this.items] = itemSelected.gameObject;
		                        // Only the position is stored here; the rotation is stored when
		                        // play is next pressed.
		                        this.itemPlace2[this.items] = itemSelected.position;
		                        this.items = (this.items + 1);
		                        drag = false;
								infoText.text = itemSelected.name;
								print(itemSelected.name);
								if(play == true && itemSelected.name != "Plank(Clone)" && itemSelected.name != "Seesaw(Clone)")
								{
			                        ((UnityEngine.Rigidbody)itemSelected.transform.gameObject.GetComponent(typeof(UnityEngine.Rigidbody))).isKinematic = false;
			                        ((UnityEngine.Rigidbody)itemSelected.transform.gameObject.GetComponent(typeof(UnityEngine.Rigidbody))).useGravity = true;
								}
		                        // Starts the one-second wait, so a held press does not place a
		                        // clone every frame.
		                        actionCooldown = (UnityEngine.Time.time + minTimeUntilNextAction);
		                    }
		                    
		                    // The seesaw template is placed the same way, 8 units along -Z from
		                    // the hit point.
		                    if ((itemSelected == seesaw)) {
		                        itemSelected = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate(itemSelected, (rayCastHit.point + new UnityEngine.Vector3(0, 0, -8)), itemSelected.transform.rotation)));
		                        if ((this.items == this.item2.Length)) {
		                            System.Array.Resize(ref this.item2, (this.items + 30));
		                            System.Array.Resize(ref this.itemPlace2, (this.items + 30));
		                            System.Array.Resize(ref this.itemRotation2, (this.items + 30));
		                        }
		                        this.item2[this.items] = itemSelected.gameObject;
		                        this.itemPlace2[this.items] = itemSelected.position;
		                        this.items = (this.items + 1);
		                        drag = false;
								infoText.text = itemSelected.name;
								print(itemSelected.name);
								actionCooldown = (UnityEngine.Time.time + minTimeUntilNextAction);
		                    }
		                }
		                
		                // While paused, pressing on a Player-tagged item selects it and snaps it
		                // to the hit point, with x clamped to -16..11, y to -13..13 and z kept: a
		                // hit at (20, -15) puts it at (11, -13).
		                if ((rayCastHit.transform.tag == "Player" && play == false)) {
		                    itemSelected = rayCastHit.transform;
		                    UnityEngine.Vector3 position = itemSelected.transform.position;
		                    // Transform.position returns a copy, so each changed copy is written
		                    // back before the next axis is read.
		                    position.x = UnityEngine.Mathf.Clamp(rayCastHit.point.x, -16, 11);
		                    itemSelected.transform.position = position;
		                    position = itemSelected.transform.position;
		                    position.y = UnityEngine.Mathf.Clamp(rayCastHit.point.y, -13, 13);
		                    itemSelected.transform.position = position;
		                    drag = true;
		                }
		                
		                // While drag is set, the item follows the hit point, but only while its x
		                // lies strictly between -16 and 11; past those edges the item stays where
		                // it was.
		                if ((drag == true)) {
			                if ((rayCastHit.point.x > -16)) {
			                    if ((rayCastHit.point.x < 11)) {
			                        if ((play == false)) {
			                            UnityEngine.Vector3 position = itemSelected.transform.position;
			                            position.x = UnityEngine.Mathf.Clamp(rayCastHit.point.x, -16, 11);
			                            itemSelected.transform.position = position;
			                            position = itemSelected.transform.position;
			                            position.y = UnityEngine.Mathf.Clamp(rayCastHit.point.y, -13, 13);
			                            itemSelected.transform.position = position;
			                        }
			                    }
			                }
		                }
                    }
                }
            }
        }
        
        // The touch branch applies the same rules as the mouse branch to each touch in turn.
        if ((Input.touchCount > 0)) {
            // The cooldown is checked once before the loop, so a placement by one touch does not
            // stop later touches in the same frame from acting.
            if ((UnityEngine.Time.time > actionCooldown)) {
                for (int i = 0; i < Input.touchCount; i++) {
                    // All touches share the ray and rayCastHit fields; a later touch in the same
                    // frame can override the selection made by an earlier one.
                    this.ray = UnityEngine.Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
                    if (Physics.Raycast(ray, out rayCastHit)) {
                        
						if(rayCastHit.transform.name != "Background" 
							  && rayCastHit.transform.name != "BtnRotateLeft" && rayCastHit.transform.name != "BtnRotateRight" 
							      && rayCastHit.transform.name != "BtnPlay" && rayCastHit.transform.name != "BtnPause")
							infoText.text = rayCastHit.transform.name;
		                
		                if ((rayCastHit.transform.name == "RedBall")) {
		                    itemSelected = redBall;
		                }
		                
		                if ((rayCastHit.transform.name == "BowlingBall")) {
		                    itemSelected = bowlingBall;
		                }
		                
		                if ((rayCastHit.transform.name == "TennisBall")) {
		                    itemSelected = tennisBall;
		                }
		                
		                if ((rayCastHit.transform.name == "WoodenBox")) {
		                    itemSelected = woodenBox;
		                }
		                
		                if ((rayCastHit.transform.name == "Plank")) {
		                    itemSelected = plank;
		                }

		                if ((rayCastHit.transform.name == "RedBall")) {
		                    itemSelected = redBall;
		                }

		                if ((rayCastHit.transform.name == "Seesaw")) {
		                    itemSelected = seesaw;
		                }

		                // Same pause handling as the mouse branch: freeze every Player-tagged
		                // body, then restore the saved layout.
		                if ((rayCastHit.transform.name == "BtnPause" && play == true)) {
		                    foreach (UnityEngine.GameObject player in UnityEngine.GameObject.FindGameObjectsWithTag("Player"))
		                    {
		                        ((UnityEngine.Rigidbody)player.transform.gameObject.GetComponent(typeof(UnityEngine.Rigidbody))).isKinematic = true;
		                        ((UnityEngine.Rigidbody)player.transform.gameObject.GetComponent(typeof(UnityEngine.Rigidbody))).useGravity = false;
		                        play = false;
		                    }
		                    ItemPlacementBack();
		                }
		                
		                if ((rayCastHit.transform.name == "BtnPlay" && play == false)) {
		                    foreach (UnityEngine.GameObject player in UnityEngine.GameObject.FindGameObjectsWithTag("Player"))
		                    {
								if(player.name != "Plank(Clone)" && player.name != "Seesaw(Clone)")
									((UnityEngine.Rigidbody)player.transform.gameObject.GetComponent(typeof(UnityEngine.Rigidbody))).isKinematic = false;
								((UnityEngine.Rigidbody)player.transform.gameObject.GetComponent(typeof(UnityEngine.Rigidbody))).useGravity = true;
		                        play = true;
		                        drag = false;
		                    }
		                    ItemPlacementMoved();
		                }
		                
						if ((rayCastHit.transform.name == "BtnRemove" && itemSelected != null && itemSelected.tag == "Player")) {
		                    UnityEngine.Object.Destroy(itemSelected.gameObject);
		                    drag = false;
		                }

		                if ((rayCastHit.transform.name == "BtnRotateLeft" && itemSelected != null && itemSelected.name == "Plank(Clone)")) {
		                    itemSelected.transform.rotation = UnityEngine.Quaternion.Slerp(itemSelected.transform.rotation, UnityEngine.Quaternion.Euler(0, 0, 30), (UnityEngine.Time.deltaTime * 2));
		                }

		                if ((rayCastHit.transform.name == "BtnRotateRight" && itemSelected != null && itemSelected.name == "Plank(Clone)")) {
		                    itemSelected.transform.rotation = UnityEngine.Quaternion.Slerp(itemSelected.transform.rotation, UnityEngine.Quaternion.Euler(0, 0, -30), (UnityEngine.Time.deltaTime * 2));
		                }

		                // Placement by touch follows the same rules and offsets as placement by
		                // mouse, including the cooldown it sets.
		                if ((rayCastHit.transform.name == "Background" && play == false)) {
		                    if ((((((itemSelected == redBall) 
		                                || (itemSelected == bowlingBall)) 
		                                || (itemSelected == tennisBall)) 
		                                || (itemSelected == plank)) 
		                                || (itemSelected == woodenBox))) {
		                        itemSelected = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate(itemSelected, (rayCastHit.point + new UnityEngine.Vector3(0, 0, -2)), itemSelected.transform.rotation)));
		                        if ((this.items == this.item2.Length)) {
		                            System.Array.Resize(ref this.item2, (this.items + 30));
		                            System.Array.Resize(ref this.itemPlace2, (this.items + 30));
		                            System.Array.Resize(ref this.itemRotation2, (this.items + 30));
		                        }
		                        this.item2[this.items] = itemSelected.gameObject;
		                        this.itemPlace2[this.items] = itemSelected.position;
		                        this.items = (this.items + 1);
		                        drag = false;
								infoText.text = itemSelected.name;
								print(itemSelected.name);
								if(play == true && itemSelected.name != "Plank(Clone)" && itemSelected.name != "Seesaw(Clone)")
								{
			                        ((UnityEngine.Rigidbody)itemSelected.transform.gameObject.GetComponent(typeof(UnityEngine.Rigidbody))).isKinematic = false;
			                        ((UnityEngine.Rigidbody)itemSelected.transform.gameObject.GetComponent(typeof(UnityEngine.Rigidbody))).useGravity = true;
								}
		                        actionCooldown = (UnityEngine.Time.time + minTimeUntilNextAction);
		                    }
		                    
		                    if ((itemSelected == seesaw)) {
		                        itemSelected = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate(itemSelected, (rayCastHit.point + new UnityEngine.Vector3(0, 0, -8)), itemSelected.transform.rotation)));
		                        if ((this.items == this.item2.Length)) {
		                            System.Array.Resize(ref this.item2, (this.items + 30));
		                            System.Array.Resize(ref this.itemPlace2, (this.items + 30));
		                            System.Array.Resize(ref this.itemRotation2, (this.items + 30));
		                        }
		                        this.item2[this.items] = itemSelected.gameObject;
		                        this.itemPlace2[this.items] = itemSelected.position;
		                        this.items = (this.items + 1);
		                        drag = false;
								infoText.text = itemSelected.name;
								print(itemSelected.name);
								actionCooldown = (UnityEngine.Time.time + minTimeUntilNextAction);
		                    }
		                }
		                
		                // Touch selection and dragging use the same clamp limits as the mouse
		                // branch.
		                if ((rayCastHit.transform.tag == "Player" && play == false)) {
		                    itemSelected = rayCastHit.transform;
		                    UnityEngine.Vector3 position = itemSelected.transform.position;
		                    position.x = UnityEngine.Mathf.Clamp(rayCastHit.point.x, -16, 11);
		                    itemSelected.transform.position = position;
		                    position = itemSelected.transform.position;
		                    position.y = UnityEngine.Mathf.Clamp(rayCastHit.point.y, -13, 13);
		                    itemSelected.transform.position = position;
		                    drag = true;
		                }
		                
		                if ((drag == true)) {
			                if ((rayCastHit.point.x > -16)) {
			                    if ((rayCastHit.point.x < 11)) {
			                        if ((play == false)) {
			                            UnityEngine.Vector3 position = itemSelected.transform.position;
			                            position.x = UnityEngine.Mathf.Clamp(rayCastHit.point.x, -16, 11);
			                            itemSelected.transform.position = position;
			                            position = itemSelected.transform.position;
			                            position.y = UnityEngine.Mathf.Clamp(rayCastHit.point.y, -13, 13);
			                            itemSelected.transform.position = position;
			                        }
			                    }
			                }
		                }
                    }
                }
            }
        }
        // This part runs every frame regardless of the cooldown.
        float speed = 0.05f;
        float cpX = 0f;
        float cpY = 0f;
        if ((Input.touchCount > 0)) {
            // When the first touch moves, infoText shows its raw delta in screen pixels since the
            // last frame, replacing any name written earlier in this frame.
            if ((Input.GetTouch(0).phase == UnityEngine.TouchPhase.Moved)) {
                UnityEngine.Vector2 touchDeltaPosition = Input.GetTouch(0).deltaPosition;
                // Scaling by speed gives 0.05 units per pixel: a 20-pixel move yields 1.
                cpX = (cpX + (touchDeltaPosition.x * speed));
                cpY = (cpY + (touchDeltaPosition.y * speed));
                infoText.text = (("X, Y: " + touchDeltaPosition.x) 
                            + (", " + touchDeltaPosition.y));
            }
        }
    }
    
    /// <summary>
    /// Saves the current position and rotation of every placed item that has not been destroyed.
    /// Entries whose object was destroyed stay null and are skipped.
    /// </summary>
    public virtual void ItemPlacementMoved()
    {
        // Loops only up to items, not the array length, so unused capacity is never read.
        for (int i = 0; i < this.items; i++) {
            if ((this.item2[i] != null)) {
                this.itemPlace2[i] = this.item2[i].transform.position;
                this.itemRotation2[i] = this.item2[i].transform.rotation;
            }
        }
    }
    
    /// <summary>
    /// Moves and turns every placed item that still exists back to its saved position and rotation.
    /// </summary>
    public virtual void ItemPlacementBack()
    {
        for (int i = 0; i < this.items; i++) {
            if ((this.item2[i] != null)) {
                // Sets the transform directly; pause makes Player-tagged bodies kinematic before
                // calling this, so physics does not undo the move.
                this.item2[i].transform.position = this.itemPlace2[i];
                this.item2[i].transform.rotation = this.itemRotation2[i];
            }
        }
    }
}
