/*
 * Keeps a UI letter button flat on the canvas plane and can turn it into a falling physics body.
 * Gravity and the BoxCollider are switched off in Awake. They stay off until ApplyBoxColliderSize
 * sizes the collider from the RectTransform and enables both. ReturnToIdelState sets the
 * Animator's "State" integer back to 1.
 */
using UnityEngine;
///  <summary>
///  Animates the button.
///  Button artwork transformation after Its activation(button pressed).
///  </summary> 
[RequireComponent(typeof(Animator))]
[RequireComponent(typeof(Rigidbody))]
public class ButtonAnimationManager : MonoBehaviour
{
    private Animator anim;
    BoxCollider collide;


    void Awake()
    {
        GetComponent<Rigidbody>().useGravity = false;
        collide = gameObject.GetComponent<BoxCollider>();
        collide.enabled = false;
    }

    void Start()
    {
        anim = GetComponent<Animator>();

    }

    ///  <summary>
    ///  Making the button state 1 i,e ilde state.
    ///  </summary> 
    public void ReturnToIdelState()
    {
        anim.SetInteger("State", 1);
    }

    void Update()
    {
        // Local z is reset every frame, so whatever the animation or physics did, the button stays
        // on the canvas plane.
        Vector3 temp = GetComponent<RectTransform>().localPosition;
        temp.z = 0;
        GetComponent<RectTransform>().localPosition = temp;
    }

    public void ApplyBoxColliderSize()
    {
        // The parent's world z is flattened to 0 before the collider is enabled, so the body
        // starts falling from the plane.
        Vector3 tempp = GetComponentInParent<RectTransform>().transform.position;
        tempp.z = 0.0f;
        GetComponentInParent<RectTransform>().transform.position = tempp;

        collide.enabled = true;

        // Example: a sizeDelta of 100×80 gives a collider of 100 wide, 82 high (80 plus 2.5%) and
        // 15 deep.
        Vector3 X = new Vector3(GetComponent<RectTransform>().sizeDelta.x, GetComponent<RectTransform>().sizeDelta.y + GetComponent<RectTransform>().sizeDelta.y * 0.025f, 15.0f);
        collide.size = X;
        GetComponent<Rigidbody>().useGravity = true;

    }
}
