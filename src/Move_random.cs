/*
 * Makes an Enemy wander. Each fixed step, duce (a rate of change of speed) and fduce (a rate of
 * change of heading) drift by a random amount per second and are clamped to their ranges. Speed
 * and Radius then integrate those rates and are clamped to spee_min_max and flag_min_max.
 */
using UnityEngine;

public class Move_random : MonoBehaviour
{
    //x ~ y
    public Vector2 spee_min_max = new Vector2(1, 4);
    public Vector2 duce_min_max = new Vector2(-0.5f, 2);
    public Vector2 Plus_duce_range = new Vector2(-1, 1);
    public float duce;
    public Vector2 flag_min_max = new Vector2(-360, 360);
    public float fduce;
    public Vector2 fduce_min_max = new Vector2(-180, 180);
    public Vector2 Plus_fduce_range = new Vector2(-45, 45);
    void FixedUpdate()
    {
        float _speed = GetComponent<Enemy>().Speed;
        float _flag = GetComponent<Enemy>().Radius;
        duce += Random.Range(Plus_duce_range.x, Plus_duce_range.y) * Time.fixedDeltaTime;
        duce = Safety.Between(duce_min_max.y, duce_min_max.x, duce);
        _speed = Safety.Between(spee_min_max.y, spee_min_max.x,
            _speed + duce * Time.fixedDeltaTime);
        // The heading rate changes by up to 45 degrees per second each step. An fduce of 45 at a
        // fixedDeltaTime of 0.02 turns the Enemy by 0.9 degrees per step.
        fduce += Random.Range(Plus_fduce_range.x, Plus_fduce_range.y) * Time.fixedDeltaTime;
        fduce = Safety.Between(fduce_min_max.y, fduce_min_max.x, fduce);
        _flag = Safety.Between(flag_min_max.y, flag_min_max.x,
            _flag + fduce * Time.fixedDeltaTime);
        GetComponent<Enemy>().Speed = _speed;
        GetComponent<Enemy>().Radius = _flag;
    }
}
