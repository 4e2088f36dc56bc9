/*
 * Bobs the object up and down around its starting height, with a random phase so several copies
 * don't move in step.
 */
using System;
using UnityEngine;

[Serializable]
public class Float : MonoBehaviour
{
    public float height;

    public int speed;

    private float originalPosition;

    private float Phase;

    public virtual void Start()
    {
        Phase = UnityEngine.Random.value;
        originalPosition = transform.position.y;
    }

    public virtual void Update()
    {
        // Amplitude is height/2, so the full travel equals height: 0.2 gives ±0.1 around the
        // start, one cycle every 2π/5 ≈ 1.26 s at speed 5.
        float y = originalPosition + Mathf.Sin((Time.time + Phase) * speed) * height / 2f;
        Vector3 position = transform.position;
        position.y = y;
        transform.position = position;
    }

    public virtual void Main()
    {
    }

    public Float()
    {
        height = 0.2f;
        speed = 5;
    }
}
