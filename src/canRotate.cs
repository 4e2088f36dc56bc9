/*
 * Lets a corridor piece turn left or right once the player comes within PickupRange of it. Update
 * reads a key release or the horizontal position of the GameInput object and calls TurnLeft or
 * TurnRight. Each of these works only while girabile is true and then clears it, so a piece turns
 * at most once. The corridor flags set in the inspector decide which animation plays and which
 * collision or spawnpoint objects are destroyed for that turn.
 */
using System;
using UnityEngine;

[Serializable]
public class canRotate : MonoBehaviour
{
    public GameObject Player;

    public float SpinSpeed;

    public int Value;

    public float PickupRange;

    public Transform PickupEffect;

    public object PickUpEffectCopy;

    public running other;

    public bool girabile;

    public GameObject mainRotation;

    public int leftRotation;

    public int rightRotation;

    public bool corridorOutLeft;

    public bool corridorOutLeftA;

    public bool corridorOutRight;

    public bool corridorOutRightA;

    public bool corridorOutRightB;

    public bool corridorOutRightC;

    public bool corridorLeft;

    public bool corridorRight;

    public bool corridorT;

    public GameObject collisionA;

    public GameObject collisionB;

    public GameObject spawnpointA;

    public GameObject spawnpointB;

    public Transform gameInputTransform;

    public virtual void Start()
    {
        Player = GameObject.FindWithTag("Player");
        gameInputTransform = GameObject.Find("GameInput").transform;
    }

    public virtual void Update()
    {
        // Beyond PickupRange (2 units by default) the piece ignores all input.
        if (Vector3.Distance(transform.position, Player.transform.position) >= PickupRange)
        {
            return;
        }

        // A left turn comes from releasing q or from GameInput's x being above 0; a right turn
        // comes from releasing e or from x being below 0. At exactly 0 only the keys act.
        if (Input.GetKeyUp("q") || !(gameInputTransform.position.x <= 0f))
        {
            TurnLeft();
        }

        // If both turns trigger in one frame, TurnLeft runs first and clears girabile, so
        // TurnRight does nothing.
        if (!Input.GetKeyUp("e") && gameInputTransform.position.x >= 0f)
        {
            return;
        }

        TurnRight();
    }

    public virtual void TurnLeft()
    {
        // The guard makes the turn one-shot: girabile starts true and nothing here sets it back.
        if (girabile)
        {
            girabile = false;
            // Every flag that is true runs its block; if several are set, each later
            // animation.Play stops the one before in its layer, so only the last one's animation
            // keeps playing.
            if (corridorLeft)
            {
                Destroy(collisionA);
                Destroy(collisionB);
                animation.Play("corridorLeftRotateLeft");
            }

            if (corridorRight)
            {
                animation.Play("corridorRightRotateLeft");
            }

            // The T piece destroys spawnpointA when turning left and spawnpointB when turning
            // right.
            if (corridorT)
            {
                Destroy(collisionA);
                Destroy(spawnpointA);
                animation.Play("corridorTRotateLeft");
            }

            if (corridorOutLeft)
            {
                Destroy(collisionA);
                Destroy(collisionB);
                animation.Play("leftOutCornerLeft");
            }

            if (corridorOutLeftA)
            {
                Destroy(collisionA);
                Destroy(collisionB);
                animation.Play("leftOutCornerLeftA");
            }

            if (corridorOutRight)
            {
                animation.Play("rightOutCornerLeft");
            }

            if (corridorOutRightA)
            {
                animation.Play("rightOutCornerLeftA");
            }

            if (corridorOutRightB)
            {
                animation.Play("rightOutCornerLeftB");
            }

            if (corridorOutRightC)
            {
                animation.Play("rightOutCornerLeftC");
            }
        }
    }

    public virtual void TurnRight()
    {
        if (girabile)
        {
            girabile = false;
            // Right turns destroy collisionA and collisionB for corridorRight and every
            // corridorOutRight variant, while left turns do so for corridorLeft and the
            // corridorOutLeft variants.
            if (corridorLeft)
            {
                animation.Play("corridorLeftRotateRight");
            }

            if (corridorRight)
            {
                Destroy(collisionA);
                Destroy(collisionB);
                animation.Play("corridorRightRotateRight");
            }

            if (corridorT)
            {
                Destroy(collisionA);
                Destroy(spawnpointB);
                animation.Play("corridorTRotateRight");
            }

            if (corridorOutLeft)
            {
                animation.Play("leftOutCornerRight");
            }

            if (corridorOutLeftA)
            {
                animation.Play("leftOutCornerRightA");
            }

            if (corridorOutRight)
            {
                Destroy(collisionA);
                Destroy(collisionB);
                animation.Play("rightOutCornerRight");
            }

            if (corridorOutRightA)
            {
                Destroy(collisionA);
                Destroy(collisionB);
                animation.Play("rightOutCornerRightA");
            }

            if (corridorOutRightB)
            {
                Destroy(collisionA);
                Destroy(collisionB);
                animation.Play("rightOutCornerRightB");
            }

            if (corridorOutRightC)
            {
                Destroy(collisionA);
                Destroy(collisionB);
                animation.Play("rightOutCornerRightC");
            }
        }
    }

    public virtual void Main()
    {
    }

    public canRotate()
    {
        SpinSpeed = 90f;
        Value = 1;
        PickupRange = 2f;
        // girabile begins true so each piece can turn once; PickupRange defaults to 2 units.
        girabile = true;
        leftRotation = 90;
        rightRotation = 270;
    }
}
