/*
 * Skeleton takes Creature's drag behaviour unchanged and adds no members.
 */
using UnityEngine;

namespace RPG_Fight_Test.Assets.Scripts.Creatures
{
    public class Skeleton : Creature
    {
    }
}
