/*
 * Turns an object with this component and a BoxCollider into a mouse-draggable piece whose press,
 * drag and release drive hint sprites, click sounds and scene steps, chosen by the object's name
 * or tag. On press the grab offset is computed and the object's world position is stored in the
 * shared GameManager.Instance.is_old_position; on release the object is put back there, so a drag
 * ends at its start unless another script removes this component first. Leaves tagged canLeaves
 * work differently: a tap removes their Drag, drops them into the bucket and counts them in the
 * static leaveCounter, unlocking the parent object at 8, 16, 24 and 32 leaves.
 */
using UnityEngine;
using System.Collections;
[RequireComponent (typeof(BoxCollider))]
public class Drag : MonoBehaviour {

    /// <summary>
    /// Raised on press, on each drag frame and on release, ahead of the name- and tag-based
    /// handling, for any listener that subscribed; each call site checks for null, so no listener
    /// is required.
    /// </summary>
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;
    /// <summary>
    /// Only read, never assigned in this class, so its z stays at the Vector3 default of 0, and
    /// that is the depth passed to ScreenToWorldPoint in both OnMouseDown and OnMouseDrag.
    /// </summary>
    Vector3 screenPoint;
    /// <summary>
    /// World-space gap from the cursor point to the object at press time; adding it back while
    /// dragging keeps the grabbed spot under the cursor instead of jumping the pivot to it.
    /// </summary>
    Vector3 offset;
    GameObject sugarCan;
    /// <summary>
    /// Counts the leaves tapped so far. It is static, so every leaf shares it; sugar_factory sets it
    /// back to 0 as its scene starts.
    /// </summary>
    public static int leaveCounter = 0;
  
    /// <summary>
    /// Returning IEnumerator makes Unity run this handler as a coroutine, which only the canLeaves
    /// branch uses for its short wait. The checks are separate ifs, so an object whose name and tag
    /// both match runs every matching branch in order.
    /// </summary>
    IEnumerator OnMouseDown()
    {
      
        
        // Example: an object at x 2 with the cursor mapping to x 1.5 gives an offset x of 0.5, so
        // a later cursor x of 3 places the object at 3.5.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        Cursor.visible = true;
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
        // One slot shared by every Drag: each press overwrites it and OnMouseUp reads it back, so
        // it holds the position of whichever object was pressed last.
        GameManager.Instance.is_old_position = gameObject.transform.position;
        if (transform.name == "cutting-tool")
        {
            // Each name looked up with GameObject.Find here and below must belong to an active
            // object in the loaded scene, since Find returns null otherwise and the chained call
            // throws, ending this handler early.
            GameObject.Find("GameObject").GetComponent<sugar_factory>().click_sound.Play();
        }
        if (transform.name == "hen")
        {
            // The henfront sprite drops to sorting order 1 for the length of the hold; OnMouseUp
            // sets it back to 5.
            GameObject.Find("henfront").GetComponent<SpriteRenderer>().sortingOrder = 1;
        }
        
        // Picking up the basket shows hand-1 (1) and hides hand-1; OnMouseUp swaps them back. Many
        // branches below follow the same pattern of swapping two hint sprites on press and
        // reversing them on release.
        if (transform.name == "basket")
        {

            sprite_renderer_bool("hand-1 (1)", true);

        }
        if (transform.name == "basket")
        {

            sprite_renderer_bool("hand-1", false);
        }
        // A tapped leaf never follows the cursor: after the cut sound and a 0.02-second wait it
        // loses its Drag, moves to sorting order 1, slides to local y -0.01 over one second and is
        // counted.
        if (transform.tag == "canLeaves")
        {
            GameObject.Find("GameObject").GetComponent<sugar_factory>().leave_cutting.Play();
            yield return new WaitForSeconds(0.02f);
            // Destroy takes effect at the end of the frame, so the rest of this block still runs.
            // With the component gone, OnMouseUp does not fire for the leaf unless the button was
            // released within the wait, so the leaf is not snapped back to is_old_position.
            Destroy(gameObject.GetComponent<Drag>());
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = 1;
         iTween.MoveTo(gameObject, iTween.Hash("y",-0.01 ,"time",1,"islocal",true));
            Debug.Log(gameObject.name+string.Empty);
            leaveCounter++;
            Debug.Log(leaveCounter+string.Empty);
            // Every eight leaves, the object named like the current leaf's parent gets a fresh
            // Drag and its BoxCollider enabled, along with canTriggerDown's collider; the eighth
            // leaf also shows and loops the hand-1 (3) hint. Example: the 16th tap makes
            // leaveCounter 16 and unlocks the parent, while the 17th matches no branch. Counts
            // above 32 unlock nothing.
            if(leaveCounter==8){
                GameObject.Find("hand-1 (3)").GetComponent<SpriteRenderer>().enabled = true;
                iTween.MoveTo(GameObject.Find("hand-1 (3)"),iTween.Hash("x",-1.79,"y",-2.43,"islocal",true,"easeType",iTween.EaseType.linear,"time",1f,"looptype","loop"));
                Debug.Log(gameObject.transform.parent.name + "1");
                // The parent is read here, before the leaf is moved under bucket at the end of
                // this block; doing the reparent first would make these lookups find bucket
                // instead.
                GameObject.Find(gameObject.transform.parent.name).AddComponent<Drag>();
               GameObject.Find(gameObject.transform.parent.name).GetComponent<BoxCollider>().enabled = true;
                GameObject.Find("canTriggerDown").GetComponent<BoxCollider>().enabled = true;
            }
            if(leaveCounter==16){
                Debug.Log(gameObject.transform.parent.name + "1");
                GameObject.Find(gameObject.transform.parent.name).AddComponent<Drag>();
                GameObject.Find(gameObject.transform.parent.name).GetComponent<BoxCollider>().enabled = true;
                GameObject.Find("canTriggerDown").GetComponent<BoxCollider>().enabled = true;
            }
            if (leaveCounter == 24)
            {
                Debug.Log(gameObject.transform.parent.name + "1");
                GameObject.Find(gameObject.transform.parent.name).AddComponent<Drag>();
                GameObject.Find(gameObject.transform.parent.name).GetComponent<BoxCollider>().enabled = true;
                GameObject.Find("canTriggerDown").GetComponent<BoxCollider>().enabled = true;
            }
            if (leaveCounter == 32)
            {
                Debug.Log(gameObject.transform.parent.name + "1");
                GameObject.Find(gameObject.transform.parent.name).AddComponent<Drag>();
                GameObject.Find(gameObject.transform.parent.name).GetComponent<BoxCollider>().enabled = true;
                GameObject.Find("canTriggerDown").GetComponent<BoxCollider>().enabled = true;
                
            }
            // From here on the leaf follows bucket's transform rather than that of its old parent,
            // the object unlocked above.
            gameObject.transform.parent = GameObject.Find("bucket").transform;
            
        }
        else if (transform.tag == "ganna")
        {
            // Objects tagged ganna draw at sorting order 3 once pressed; no branch in OnMouseUp
            // sets it back.
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = 3;
        }
        if (transform.name == "ganna")
        {
            play_sound("click-blip (1)", 1);
        }
        if (transform.name == "ganna (1)")
        {
            play_sound("click-blip (1)", 1);
        }
        if (transform.name == "ganna (2)")
        {
            play_sound("click-blip (1)", 1);
        }
        if (transform.name == "ganna (3)")
        {
            play_sound("click-blip (1)", 1);
        }

        if (transform.name == "salt_")
        {
            play_sound("click-blip (1)", 1);
            sprite_renderer_bool("hand-1", true);
            sprite_renderer_bool("hand-1 (1)", false);
        }

        if (transform.tag == "flour")
        {
            play_sound("click-blip (1)", 1);
        }
        if(transform.name=="cream_box"){
            play_sound("click-blip (1)", 1);
            sprite_renderer_bool("hand (4))", false);
            sprite_renderer_bool("hand-1", true);
        }
        if (transform.tag == "oil_")
        {
            play_sound("click-blip (1)", 1);
            sprite_renderer_bool("hand (4))", false);
            sprite_renderer_bool("hand-1", true);
        }
        if (transform.tag == "milk_bottle")
        {
            play_sound("click-blip (1)", 1);

        }
        if (transform.tag == "sugar_pack")
        {
            play_sound("click-blip (1)", 1);
        }
        if (transform.tag == "chez")
        {
            play_sound("click-blip (1)", 1);

        }
        if (transform.tag == "bwl")
        {
            play_sound("click-blip (1)", 1);
           sprite_renderer_bool("hand (4)", true);
            sprite_renderer_bool("hand (3)", false);

        }
        if(transform.tag == "right1")
        {
            play_sound("click-blip (1)", 1);
        }
      if (transform.tag == "suger_empty")
        {
            play_sound("click-blip (1)", 1);
        }

        if (transform.name == "wheat-cutting-tool")
        {
            play_sound("click-blip", 1);
        }
        if (transform.tag == "wheatt")
        {
            play_sound("click-blip", 1);
        }
        if (transform.tag == "b_wheat")
        {
            play_sound("click-blip", 1);
        }
        if (transform.tag == "flour_tag")
        {
            play_sound("click-blip", 1);
        }
        if (transform.tag == "henn")
        {
            play_sound("click-blip", 1);
        }
        if (transform.tag == "bottlee")
        {
            play_sound("click-blip (1)", 1);
        }
        if (transform.tag == "chez_bowl")
        {
            play_sound("click-blip (1)", 1);
        }
        if (transform.tag == "spoon")
        {
            play_sound("click-blip (1)", 1);
            // The spoon's hint swap happens only while spoon_dig is set, which salt_trigger does
            // between the spoon entering salt_collider and reaching machine_collider; OnMouseUp
            // reverses it under the same condition.
            if (GameManager.Instance.spoon_dig)
            {
                sprite_renderer_bool("hand (1)", false);
                sprite_renderer_bool("hand (2)", true);
            }
        }
        if (transform.tag == "cap_salt")
        {
            play_sound("click-blip (1)", 1);
            sprite_renderer_bool("hand (4)", false);
            sprite_renderer_bool("hand (5)", true);
        }

        if (transform.name == "milk-bottle3")
        {
            sprite_renderer_bool("hand (4))", false);
            sprite_renderer_bool("hand-1", true);
        }

        if (transform.name == "sugarpack")
        {
            sprite_renderer_bool("hand (4))", false);
            sprite_renderer_bool("hand-1", true);
        }
        if (transform.name == "Group-4-copy-2")
        {
            sprite_renderer_bool("hand (4))", false);
            sprite_renderer_bool("hand-1", true);
        }
        if (transform.name == "cheez")
        {
            sprite_renderer_bool("hand (4))", false);
            sprite_renderer_bool("hand-1", true);
        }

        if(transform.tag == "chz")
        {
            play_sound("click-blip (1)", 1);
        }

       
    }
    
    /// <summary>
    /// Unity calls this every frame while the button stays down after a press on the collider; the
    /// object is placed at the cursor's world point plus offset, then clamped for some objects.
    /// </summary>
    void OnMouseDrag()
    {
        Vector3 cursorPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(cursorPoint) + offset;
       
        transform.position = cursorPosition;
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
        // Pump objects are kept in a band: world y above -3 is pulled to -2.99, x below 0.67 is
        // set to 0.6 and x above 3.06 to 3.05. Example: a cursor giving (0.3, -1) ends at (0.6,
        // -2.99).
        if (transform.tag == "pumps")
        {
            if (gameObject.transform.position.y > -3)
            {
                Debug.Log("kkkk");
                // Assigning a Vector2 to position converts it with z 0, so each clamp also sets
                // the object's world z to 0.
                gameObject.transform.position = new Vector2(gameObject.transform.position.x,-2.99f);
            }
            if (gameObject.transform.position.x < 0.67)
            {
                gameObject.transform.position = new Vector2(0.6f, gameObject.transform.position.y);
            }
            if(gameObject.transform.position.x > 3.06)
            {
                gameObject.transform.position = new Vector2(3.05f, gameObject.transform.position.y);
            }
        }
        if (transform.name == "shower")
        {
            // OnMouseDrag runs every frame, so this restarts the click sound on each frame the
            // shower is held.
            play_sound("click-blip (1)", 1);
            // Local y is held at -0.64 once it rises above -0.65, keeping local x; world x is held
            // at 0.49 once it falls below 0.5.
            if (gameObject.transform.localPosition.y > -0.65)
            {
                Debug.Log("kkkk");
                gameObject.transform.localPosition = new Vector2(gameObject.transform.localPosition.x, -0.64f);
            }
            if (gameObject.transform.position.x < 0.5)
            {
                gameObject.transform.position = new Vector2(0.49f, gameObject.transform.position.y);
            }
        }
        
    }
    /// <summary>
    /// Runs on release after a press on this object, if the component still exists; it raises
    /// ActionUpEvent and then returns the object to its press position.
    /// </summary>
    void OnMouseUp()
    {
        Cursor.visible = true;
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }

        // Dragging alone never leaves an object in a new place; salt_trigger keeps its moves of
        // the spoon by removing the spoon's Drag before release.
        gameObject.transform.position = GameManager.Instance.is_old_position;
        
        if (transform.name == "hen")
        {
            GameObject.Find("henfront").GetComponent<SpriteRenderer>().sortingOrder = 5;
        }
        
        if (transform.name == "basket")
        {

            sprite_renderer_bool("hand-1 (1)", false);
        }

        if (transform.name == "basket")
        {

            sprite_renderer_bool("hand-1", true);
        }

        if (transform.name == "salt_")
        {
            play_sound("click-blip (1)", 1);
            sprite_renderer_bool("hand-1",false );
            sprite_renderer_bool("hand-1 (1)", true);
        }
        if (transform.tag == "bwl")
        {
            play_sound("click-blip (1)", 1);
            sprite_renderer_bool("hand (4)", false);
            sprite_renderer_bool("hand (3)", true);
        }
        if (transform.tag == "spoon" && GameManager.Instance.spoon_dig)
        {
            Debug.Log("inside drag spoon");
            sprite_renderer_bool("hand (1)", true);
            sprite_renderer_bool("hand (2)", false);
        }
        if (transform.tag == "cap_salt")
        {

            sprite_renderer_bool("hand (5)", false);
            sprite_renderer_bool("hand (4)", true);
        }


        if (transform.name == "milk-bottle3")
        {
            sprite_renderer_bool("hand (4))", true);
            sprite_renderer_bool("hand-1", false);
        }

        if (transform.name == "sugarpack")
        {
            sprite_renderer_bool("hand (4))", true);
            sprite_renderer_bool("hand-1", false);
        }
        if (transform.name == "Group-4-copy-2")
        {
            sprite_renderer_bool("hand (4))", true);
            sprite_renderer_bool("hand-1", false);
        }
        if (transform.name == "cheez")
        {
            sprite_renderer_bool("hand (4))", true);
            sprite_renderer_bool("hand-1", false);
        }

        if (transform.tag == "oil_")
        {
            sprite_renderer_bool("hand (4))", true);
            sprite_renderer_bool("hand-1", false);
        }
        if (transform.name == "cream_box")
        {
            play_sound("click-blip (1)", 1);
            sprite_renderer_bool("hand (4))", true);
            sprite_renderer_bool("hand-1", false);
        }
    }
    /// <summary>
    /// Each helper below looks an object up by name with GameObject.Find, which sees only active
    /// objects, and acts on one of its components.
    /// </summary>
    void btn_bool(string ob, bool flag)
    {
        GameObject.Find(ob).GetComponent<tk2dButton>().enabled = flag; 
    }
    void z_rotate(string ob, float rotate_z, float time)
    {
        iTween.RotateTo(GameObject.Find(ob), iTween.Hash("z", rotate_z, "easeType", iTween.EaseType.linear, "time", time));
    }
    void box_collider_bool(string ob, bool flag)
    {
        GameObject.Find(ob).GetComponent<BoxCollider>().enabled = flag;
    }

    /// <summary>
    /// Tweens local x and y linearly over time seconds; z is not in the hash, so iTween leaves it
    /// as it is.
    /// </summary>
    void move_obj(string ob, float x, float y, float time)
    {
        iTween.MoveTo(GameObject.Find(ob), iTween.Hash("x", x, "y", y, "easeType", iTween.EaseType.linear, "time", time, "islocal", true));
    }
    /// <summary>
    /// Changes only the local y scale, at a linear rate over time seconds.
    /// </summary>
    void scale_obj(string ob, float y, float time)
    {
        iTween.ScaleTo(GameObject.Find(ob), iTween.Hash("y", y, "easeType", iTween.EaseType.linear, "time", time, "islocal", true));
    }
    void change_parent(string ob, string parent)
    {
        GameObject.Find(ob).transform.parent = GameObject.Find(parent).transform;
    }
    void sprite_renderer_bool(string ob, bool flag)
    {
        GameObject.Find(ob).GetComponent<SpriteRenderer>().enabled = flag;

    }
    /// <summary>
    /// 1 plays and 0 stops the particle system; any other value does nothing.
    /// </summary>
    void action_particle(string ob, int i)
    {
        if (i == 1)
        {
            GameObject.Find(ob).GetComponent<ParticleSystem>().Play();
        }
        if (i == 0)
        {
            GameObject.Find(ob).GetComponent<ParticleSystem>().Stop();
        }
    }
    /// <summary>
    /// Unlike action_particle, every value other than 1 stops the sound, not just 0.
    /// </summary>
    void play_sound(string ob, int i)
    {
        if (i == 1)
        {
            GameObject.Find(ob).GetComponent<AudioSource>().Play();
        }
        else
        {
            GameObject.Find(ob).GetComponent<AudioSource>().Stop();
        }
    }
  
}
