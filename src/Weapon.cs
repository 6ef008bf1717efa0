/*
 * Bundles a weapon's kind, damage type and attack Die; only the die is exposed, through
 * getAttackDie.
 */
using UnityEngine;

class Weapon
{

    public enum WEAPON_TYPE {
        SWORD,  SPEAR, BOW, CROSSBOW, AXE
    }
    public enum DAMAGE_TYPE{ 
        PIERCING, BLUNT,SLASHING
    }

    private Die attackDie;
    private DAMAGE_TYPE damageType;
    private WEAPON_TYPE weaponType;


    public Weapon(WEAPON_TYPE type, DAMAGE_TYPE damageType, Die attackDie)
    {
        this.attackDie = attackDie;
        this.damageType = damageType;
        this.weaponType = type;
    }


    public Die getAttackDie()
    {
        return this.attackDie;
    }


}
