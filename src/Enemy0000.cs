using UnityEngine;

public class Enemy0000 : EnemyBase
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

    /// <summary>
    /// Returns the animation type for this enemy.
    /// </summary>
    protected override int GetAnimationType()
    {
        return 0;
    }

    /// <summary>
    /// The height this enemy is placed at; each enemy class overrides it.
    /// </summary>
    public override float GetSetHeight()
    {
        return 0.9f;
    }

    protected override void CreateEffectCommon(Vector3 pos)
    {
        CreateEffectEnemyType0();
    }
}
