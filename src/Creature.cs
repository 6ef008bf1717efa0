/*
 * Lets a UI object be dragged by the pointer. Start caches its CanvasGroup and RectTransform, and
 * the begin and end drag handlers dim the object and toggle its raycast blocking. OnDrag moves it
 * to the mouse and, when a downward 2D raycast hits a Tile-tagged collider, resizes it to that
 * tile's rect.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Creature : MonoBehaviour, IBeginDragHandler,IEndDragHandler,IDragHandler
{
    private bool isDragged = false;
    
    private Weapon weapon;
    private int health;

    private CanvasGroup canvasGroup;
    private RectTransform rectTransform;
    
    [SerializeField]
    private GameObject creatureSprite;



    // Start is called before the first frame update
    void Start()
    {
        canvasGroup = GetComponent<CanvasGroup>();
        rectTransform = GetComponent<RectTransform>();

    }

    public void OnEndDrag(PointerEventData eventData)
    {
        canvasGroup.alpha = 1;
        canvasGroup.blocksRaycasts = true;
    }


    public void OnBeginDrag(PointerEventData eventData)
    {
        canvasGroup.alpha = .6f;
        // Turning off raycast blocking lets pointer events reach the object beneath, so a Tile can
        // receive the drop.
        canvasGroup.blocksRaycasts = false;
    }

    public void OnDrag(PointerEventData eventData)
    {
        rectTransform.position = Input.mousePosition;
        RaycastHit2D hit = Physics2D.Raycast(rectTransform.position, Vector2.down);
        if (hit.collider != null)
        {
            Debug.Log("Raycast hit " + hit.collider.name);
            if (hit.collider.tag.Equals("Tile"))
            {
                rectTransform.sizeDelta = new Vector2(hit.collider.gameObject.GetComponent<RectTransform>().rect.width, hit.collider.gameObject.GetComponent<RectTransform>().rect.height);
                    }
                }
    }
}
