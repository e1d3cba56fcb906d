/*
 * Enemy variant with animation type 100 and height 0.65 that spawns type-1 destroy effects and
 * alternates again after each base reset.
 */
using UnityEngine;

public class Enemy0100 : EnemyBase
{
	// Use this for initialization
	protected override void Start ()
    {
        base.Start();
	}

	// Update is called once per frame
	protected override void Update ()
    {
        base.Update();
	}

    protected override int GetAnimationType()
    {
        return 100;
    }

    public override float GetSetHeight()
    {
        return 0.65f;
    }

    protected override void CreateEffectCommon(Vector3 pos)
    {
        CreateEffectEnemyType1();
    }

    protected override void Reset()
    {
        base.Reset();
        SetAlternately();
    }
}
