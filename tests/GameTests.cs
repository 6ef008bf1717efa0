/*
 * Drives the game through Example.load and Example.run on a 4 by 3 grid and checks the report text
 * for tile layout, hovering, camera following, spawning, dragging and dropping. GameTests facts
 * share one static scene, so each fact starts from whatever state earlier facts left behind.
 * WeaponTests checks on its own that a weapon keeps its die and that the die's rolls stay in
 * range.
 */
using UnityEngine;
using Xunit;

// The stand-in's scene is static: it is loaded once.
public class GameTests
{
    /// <summary>
    /// The tile listing has one line per tile: 4 times 3 gives 12.
    /// </summary>
    static readonly string start = Example.load(4, 3);

    static Tile tile(int x, int y) => Example.gridManager.getTileAtPosition(new Vector2(x, y));

    [Fact]
    public void startGridIsACheckerboardInTheTargetGroup()
    {
        Assert.Equal(12, start.Split('\n').Length);
        Assert.Equal("Tile 1, 2", tile(1, 2).name);
        Assert.Equal(new Vector3(1, 2), tile(1, 2).transform.position);
        Color color(int x, int y) => tile(x, y).GetComponent<SpriteRenderer>().color;
        Assert.Equal(color(0, 0), color(1, 1));
        Assert.NotEqual(color(0, 0), color(1, 0));
        var group = Example.gridManager.getTargetGroup();
        Assert.Contains(tile(3, 2).transform, group.members);
        Assert.Same(group.transform, tile(3, 2).transform.parent);
        // x runs from 0 to 3, so 4, 0 lies outside the grid.
        Assert.Null(tile(4, 0));
    }

    [Fact]
    public void hoverLightsOnlyTheTileUnderThePointer()
    {
        Assert.Contains("lit [Tile 2, 1]", Example.run("enter 2 1"));
        Assert.StartsWith("no tile at 9 9; ", Example.run("enter 9 9"));
        Assert.Contains("lit []", Example.run("exit 2 1"));
    }

    [Fact]
    public void leftReleaseFollowsTheTileAndRightTheGrid()
    {
        // Releases button 0, then button 1, over tile 3, 0.
        Assert.StartsWith("follows Tile 3, 0;", Example.run("up 0 3 0"));
        Assert.StartsWith("follows Grid;", Example.run("up 1 3 0"));
    }

    [Fact]
    public void spawnedSkeletonStandsAndStaysUnderThePointer()
    {
        // The screen point 1068, 648 maps to world x (1068 − 960) / 108 = 1 and y (648 − 540) /
        // 108 = 1.
        Assert.Contains("skeletons [Vector3 { x = 1, y = 1, z = -9.7 }]", Example.run("click 1068 648"));
        // The screen point 1176, 756 maps to world 2, 2 in the same way.
        Assert.Contains("skeletons [Vector3 { x = 2, y = 2, z = -9.7 }]", Example.run("move 1176 756"));
    }

    [Fact]
    public void draggedCreatureIsTranslucentAndTakesTheSizeOfATile()
    {
        var size = Example.creature.GetComponent<RectTransform>().sizeDelta;
        // The point 9, 9 is off the grid, so the size stays as it was while the alpha drops.
        Assert.Contains($"size {size} alpha 0.6 blocksRaycasts False", Example.run("drag 9 9"));
        Assert.Contains("size Vector2 { x = 1, y = 1 } alpha 0.6", Example.run("drag 1 2"));
        Assert.EndsWith("alpha 1 blocksRaycasts True", Example.run("drop 9 9"));
    }

    [Fact]
    public void droppedCreatureSnapsToTheTile()
    {
        Assert.Contains("creature at Vector3 { x = 2, y = 1, z = 0 }", Example.run("drop 2 1"));
    }
}

public class WeaponTests
{
    [Fact]
    public void weaponKeepsItsDieThatRollsEachOfOneToSides()
    {
        var die = new Die(6);
        var weapon = new Weapon(Weapon.WEAPON_TYPE.SWORD, Weapon.DAMAGE_TYPE.SLASHING, die);
        Assert.Same(die, weapon.getAttackDie());
        // 600 rolls are enough to expect every face from 1 to 6 to turn up.
        var rolls = Enumerable.Range(0, 600).Select(_ => weapon.getAttackDie().rollDie()).ToHashSet();
        Assert.Equal(Enumerable.Range(1, 6), rolls.Order());
    }
}
