/*
 * Pulls flyPoint's Rigidbody2D toward tagPoint each frame and bends ten skinned meshes by the
 * distance still to cover, and destroys itself once tagPoint is gone.
 */
using UnityEngine;

public class flyScript : MonoBehaviour
{
    public GameObject flyPoint;
    public GameObject tagPoint;

    public SkinnedMeshRenderer shape1;
    public SkinnedMeshRenderer shape2;
    public SkinnedMeshRenderer shape3;
    public SkinnedMeshRenderer shape4;
    public SkinnedMeshRenderer shape5;
    public SkinnedMeshRenderer shape6;
    public SkinnedMeshRenderer shape7;
    public SkinnedMeshRenderer shape8;
    public SkinnedMeshRenderer shape9;
    public SkinnedMeshRenderer shape10;

    Rigidbody2D r2d;
    // Start is called before the first frame update
    void Start()
    {
        r2d = flyPoint.GetComponent<Rigidbody2D>();
        // Setting parent to null keeps the world position, and the object then moves independently
        // of its former parent.
        transform.parent = null;
    }

    // Update is called once per frame
    void Update()
    {
        // Unity's null check is also true for a destroyed object, so destroying tagPoint ends this
        // object.
        if (tagPoint == null)
        {
            Destroy(gameObject);
            return;
        }

        var offset = tagPoint.transform.position - flyPoint.transform.position;
        // Velocity is twice the offset, so movement slows as the gap closes, and the Vector2
        // conversion drops z. Example: offset (1, -0.5) gives velocity (2, -1) and blend weights
        // of 20 and 10.
        r2d.velocity = offset * 2f;

        // The horizontal weight ignores direction through Abs; the vertical weight is negated, so
        // a target above gives a negative weight.
        float x = Mathf.Abs(offset.x * 20f);
        float y = (offset.y * -20f);
        shape1.SetBlendShapeWeight(0, x);
        shape1.SetBlendShapeWeight(1, y);
        shape2.SetBlendShapeWeight(0, x);
        shape2.SetBlendShapeWeight(1, y);
        shape3.SetBlendShapeWeight(0, x);
        shape3.SetBlendShapeWeight(1, y);
        shape4.SetBlendShapeWeight(0, x);
        shape4.SetBlendShapeWeight(1, y);
        shape5.SetBlendShapeWeight(0, x);
        shape5.SetBlendShapeWeight(1, y);
        shape6.SetBlendShapeWeight(0, x);
        shape6.SetBlendShapeWeight(1, y);
        shape7.SetBlendShapeWeight(0, x);
        shape7.SetBlendShapeWeight(1, y);
        shape8.SetBlendShapeWeight(0, x);
        shape8.SetBlendShapeWeight(1, y);
        shape9.SetBlendShapeWeight(0, x);
        shape9.SetBlendShapeWeight(1, y);
        shape10.SetBlendShapeWeight(0, x);
        shape10.SetBlendShapeWeight(1, y);
    }
}
