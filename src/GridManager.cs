/*
 * Builds a width-by-height grid of Tile instances at integer world positions and colours them as a
 * checkerboard. Each tile is registered with the camera target group, parented under the container
 * and stored in a dictionary for lookup by position.
 */
using System.Collections.Generic;
using Cinemachine;
using UnityEngine;

public class GridManager : MonoBehaviour
{
    [SerializeField]
    private int witdth, height;

    [SerializeField]
    private Tile tilePrefab;

    [SerializeField] 
    private GameObject gridContainer;
    


    CinemachineTargetGroup targetGroup;

    Dictionary<Vector2, Tile> tiles;

    public void GenerateStartGrid()
    {
        tiles = new Dictionary<Vector2, Tile>();
        for (int x = 0; x < witdth; x++)
        {
            for (int y = 0; y < height; y++)
            {
                var spawnedTile = Instantiate(tilePrefab, new Vector3(x, y), Quaternion.identity);
                spawnedTile.name = $"Tile {x}, {y}";

                // True when exactly one of x and y is odd, e.g. (0,1) is offset and (1,1) is not.
                var isOffset = (x % 2 == 0 && y % 2 != 0) || (x % 2 != 0 && y % 2 == 0);
                spawnedTile.Init(isOffset);


                tiles[new Vector2(x, y)] = spawnedTile;

                getTargetGroup().AddMember(spawnedTile.transform,1f,0);

                spawnedTile.transform.SetParent(gridContainer.transform);

            }
        }
    }

    public CinemachineTargetGroup getTargetGroup()
    {
       if(targetGroup == null)
        {
            targetGroup = gridContainer.GetComponentInChildren<CinemachineTargetGroup>();
        }
        return targetGroup;
    }
    /// <summary>
    /// Returns null for any position that was not generated, such as non-integer or out-of-range
    /// coordinates.
    /// </summary>
    public Tile getTileAtPosition(Vector2 pos)
    {
        if (tiles.TryGetValue(pos, out Tile tile))
        {
            return tile;

        }

        return null;
    }
}
