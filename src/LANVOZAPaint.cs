/*
 * Unity component holding painting settings, with no logic of its own: per-axis snap steps, a
 * paint object and layer, two sounds, a preview object, transform values and a group.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class LANVOZAPaint : MonoBehaviour
{
    public bool paintting;
    public float xsnap = 1;
    public float zsnap = 1;
    public bool issnap;
    public GameObject paint;
    public int paintlay;
    public AudioSource addSound;
    public AudioSource changeSound;
    public GameObject paintview;
    public Vector3 resetScale;
    public Quaternion resetRotation;
    public GameObject group;
    /// <summary>
    /// Starts as an empty list rather than null.
    /// </summary>
    public List<GameObject> groupitems = new List<GameObject>();
}
