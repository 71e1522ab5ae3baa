/*
 * Holds each character's sprite set in inspector fields. Find returns a copy of the struct for a
 * Game.Careter value and falls back to 博丽灵梦 for any value other than the two handled, so 姜子牙 is
 * never returned.
 */
using UnityEngine;

public class caretersource:MonoBehaviour
{
    [System.Serializable]
   public  struct careter
    {
        public string Name;
        public Sprite Normal;
        public Sprite sp1;
        public Sprite sp2;
        public Sprite sp3;
        public Sprite 战斗;
        public Sprite 战斗left;
        public Sprite 战斗right;

    }

    public careter 博丽灵梦;
    public careter 比那名居天子;
    public careter 姜子牙;

    public careter Find(Global.Game.Careter careters)
    {
        switch (careters)
        {
            case Global.Game.Careter.博丽灵梦:
                return 博丽灵梦;
            case Global.Game.Careter.比那名居天子:
                return 比那名居天子;
            default:
                return 博丽灵梦;
        }
    }
}
