/*
 * Copies the scene references set in the inspector into static fields during Awake, so other
 * scripts can reach the canvas, camera, loader, play range and parent transforms directly. It also
 * caches both axes of GameRange.BexScals and their mean.
 */
using UnityEngine;

public class GlobalTool : MonoBehaviour
{
    public Canvas canvas;
    public Camera camerat;
    public MapLoadManager video;
    public Transform _DmList;
    public Transform _ShootList;
    public Transform _EnemyList;
    public Transform _PowerList;
    public Transform _EffectList;
    public GameRange _range;
    public static GameRange Range;
    public static Transform EffectList;
    public static Transform DmList;
    public static Transform ShootList;
    public static Transform EnemyList;
    public static Transform PowerList;
    public static Canvas canvass;
    public static Camera cameras;
    public static MapLoadManager videos;
    public static float BexX;
    public static float BexY;
    public static float BexX_Y;

    /// <summary>
    /// Awake runs before any Start of the objects in the loaded scene, so scripts that read these
    /// statics in Start see them already set.
    /// </summary>
    private void Awake()
    {
        Range = _range;
        EffectList = _EffectList;
        DmList = _DmList;
        ShootList = _ShootList; EnemyList = _EnemyList; PowerList = _PowerList;
        canvass = canvas;
        cameras = camerat;
        videos = video;
        BexX = GameRange.BexScals.x;
        BexY = GameRange.BexScals.y;
        // The mean of the two scale axes; for example 1.2 and 0.8 give 1.0.
        BexX_Y = (BexX + BexY) / 2;
    }
}
