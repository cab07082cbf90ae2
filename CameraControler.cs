/*
 * Holds a target transform and a raycast result; Start and Update are empty.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraControler : MonoBehaviour
{
    public Transform alvo;

    public RaycastHit hit;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
