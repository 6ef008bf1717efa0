/*
 * Wires the child Button so each click instantiates the skeleton prefab at the mouse's world
 * position on the camera's near clip plane and marks it dragged so it follows the cursor.
 */
using UnityEngine;
using UnityEngine.UI;

public class GenerateSkeletonScript : MonoBehaviour
{
    [SerializeField]
    private GameObject skeletonPrefab;
    void Start()
    {
        Button button = GetComponentInChildren<Button>();
        button.onClick.AddListener(() => { SpawnSkeleton(); });
    }
    private void SpawnSkeleton()
    {
        GameObject spawned = Instantiate(skeletonPrefab, new Vector3(), Quaternion.identity);
        Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        mousePosition.z = Camera.main.transform.position.z + Camera.main.nearClipPlane;
        spawned.transform.position = mousePosition;
        spawned.GetComponent<NewSkeletonSpriteScript>().setDragged(true);

    }
}
