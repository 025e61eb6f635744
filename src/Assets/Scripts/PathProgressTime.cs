/*
 * Serializable pair of a path progress value and a minute count.
 */
using System;
using UnityEngine;
using DG.Tweening;

[Serializable]
public class PathProgressTime
{
    public float Progress; //not in %
    public int Mins;
}
