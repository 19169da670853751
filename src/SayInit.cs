/*
 * Plain data holder; point defaults to (-10000, 0) unless assigned.
 */
using UnityEngine;

public class SayInit
{
    public int sayId;
    public Vector2 point = new Vector2(-10000, 0);
    public object GoImg;
    public int endTextId;
    public object head;
}
