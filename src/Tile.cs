/*
 * Board tile: Init colours it and hovering toggles its highlight. Releasing the left mouse button
 * over the tile makes the active virtual camera follow it, while the right button returns the
 * camera to the grid's target group. A drop snaps the dragged object onto the tile.
 */
using Cinemachine;
using UnityEngine;
using UnityEngine.EventSystems;

public class Tile : MonoBehaviour, IDropHandler
{

    [SerializeField]
    private Color baseColor, offsetColor;
    [SerializeField]
    private GameObject hilight;

    public void Init(bool isOffset)
    {
        GetComponent<SpriteRenderer>().color = isOffset ? offsetColor : baseColor;
    }

    void OnMouseExit()
    {
        hilight.SetActive(false);
    }
    void OnMouseEnter()
    {
        hilight.SetActive(true);
    }

    void OnMouseOver()
    {
        if (Input.GetMouseButtonUp(0))
        {
            CinemachineVirtualCamera vCam = GameManagerScript.getInstance().getActiveCamera();
            vCam.Follow = transform;
        }
        else if (Input.GetMouseButtonUp(1))
        {
            CinemachineVirtualCamera vCam = GameManagerScript.getInstance().getActiveCamera();
            vCam.Follow = GameManagerScript.getInstance().getGridTargetGroup().transform;

        }


    }

    public void OnDrop(PointerEventData eventData)
    {
       

        Debug.Log("OnDrop Called");

        if (eventData.pointerDrag != null)
        {
            // Moves the dragged object onto this tile by copying the tile's anchoredPosition to
            // it.
            eventData.pointerDrag.GetComponent<RectTransform>().anchoredPosition = GetComponent<RectTransform>().anchoredPosition;
        }
    }
}
