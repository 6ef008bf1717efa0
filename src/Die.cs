/*
 * Rolls one die, giving an integer from 1 through sides inclusive.
 */
using UnityEngine;

class Die
{
    int sides;
    System.Random rnd = new System.Random();
    public Die(int sides)
    {
        this.sides = sides;
    }

    public int rollDie()
    {
        return rnd.Next(1, sides + 1);
    }


}
