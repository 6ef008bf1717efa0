using UnityEngine;

public class NewSkeletonSpriteScript : MonoBehaviour
{

    private bool dragged = false;
    
    

    // Update is called once per frame
    void Update()
    {
        // Only set through isDragged; nothing here clears it once set.
        if (dragged)
        {
            // Screen pixels are written straight into world position, so this tracks the cursor
            // only where the two spaces coincide.
            transform.position = Input.mousePosition;
        }
    }


   internal void isDragged(bool value)
    {
        dragged = value;
    }
}
