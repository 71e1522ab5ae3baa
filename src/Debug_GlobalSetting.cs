/*
 * Copies Global.Game.gamespeed and a set of vector and colour values from Global.Setting into
 * public fields every frame, so the current values show in the Unity inspector. Anything typed
 * into these fields is overwritten on the next Update and never flows back to Global.
 */
using UnityEngine;

public class Debug_GlobalSetting : MonoBehaviour
{
    public float GameSpeed;
    public Vector3 YaoGan坐标;
    public Vector3 YaoGan大小;
    public Vector3 YaoGan内部大小;
    public Color YaoGan透明度;
    public Vector3 Shoot坐标, Shoot大小,
        Hptell坐标, Hptell大小,
        Pause坐标, Pause大小,
        YaoLing坐标, YaoLing大小,
        gaosu坐标, gaosu大小;

    void Update()
    {
        GameSpeed = Global.Game.gamespeed;
        YaoGan坐标 = Global.Setting.YaoGan坐标;
        YaoGan大小 = Global.Setting.YaoGan大小;
        YaoGan内部大小 = Global.Setting.YaoGan内部大小;
        YaoGan透明度 = Global.Setting.YaoGan透明度;
        Shoot坐标 = Global.Setting.Shoot坐标;
        Shoot大小 = Global.Setting.Shoot大小;
        Hptell坐标 = Global.Setting.Hptell坐标;
        Hptell大小 = Global.Setting.Hptell大小;
        Pause坐标 = Global.Setting.Pause坐标;
        Pause大小 = Global.Setting.Pause大小;
        YaoLing坐标 = Global.Setting.YaoLing坐标;
        YaoLing大小 = Global.Setting.YaoLing大小;
        gaosu坐标 = Global.Setting.gaosu坐标;
        gaosu大小 = Global.Setting.gaosu大小;
    }
}
