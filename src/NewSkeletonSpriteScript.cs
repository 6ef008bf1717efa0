using UnityEngine;

public class NewSkeletonSpriteScript : MonoBehaviour
{

    private bool dragged = false;
    
    

    // Update is called once per frame
    void Update()
    {
        // Only set through setDragged; nothing here clears it once set.
        if (dragged)
        {
            Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            mousePosition.z = transform.position.z;
            transform.position = mousePosition;
        }
    }


   internal void setDragged(bool value)
    {
        dragged = value;
    }
}
