/*
 * Drives one ball through its life as a state machine, where Update only calls the delegate held
 * in _Update and each state method swaps in the next one. The ball waits until the game starts,
 * then bounces, and it speeds up and shrinks on each bounce off a reflect-tagged object. After
 * SendMessageShot it glides to the launch point and fires upward with the camera attached, scaling
 * speed and size by the ratio of Vital to the shared energy. When Vital runs out it plays the
 * death sequence and asks GameManager for the result. FixedUpdate separately ends play if the ball
 * falls below y = 0.
 */
using System.Numerics;
using UnityEngine;

public class Ball : MonoBehaviour
{
    private ParameterManager _Param;
    private Rigidbody2D      _Rigid;
    private Shake            _Shake;
    private Animator         _Animator;
    /// <summary>
    /// Current per-frame state; reassigning it is the only way the ball changes phase.
    /// </summary>
    private System.Action    _Update;
    private float            _Speed;
    /// <summary>
    /// Base size from parameters; the displayed scale is derived from it and clamped, while this
    /// value itself stays unchanged.
    /// </summary>
    private float            _Scaling;
    /// <summary>
    /// Camera position saved at launch, used as the height at which the camera starts following the
    /// ball.
    /// </summary>
    private Vector3          _PosCamera;
    /// <summary>
    /// Bounces by this ball only, while _Param.BoundNum is the shared counter; it drives the
    /// cumulative shrink in Acceleration.
    /// </summary>
    private int              _BoundNum;
    private float            _FirstSpeed;
    /// <summary>
    /// Set after one fixed step below the ground line, so death needs two consecutive steps below
    /// it.
    /// </summary>
    private bool             _IsDeadCheck;
    private GameObject       _EftPowerup;
    private GameObject       _EftDead;
    private int              _CountButtonTap;
    /// <summary>
    /// Fractional energy from taps carried over between taps, until it reaches a whole unit.
    /// </summary>
    private float            _ButtonTapAdd;
    private UnityEngine.Vector2    _TutorialVelocity;
    /// <summary>
    /// During a boss performance this first holds the combined radii and then a per-second camera
    /// rise rate; 0 means no performance.
    /// </summary>
    private float            _AttackBossRadius;

    private static readonly Vector3 ShotPos        = new Vector3(10, 10);
    private static readonly Vector3 DefaultPos     = new Vector3(10, 8);
    private static readonly float   ShotDefaultSpeed = 20.0f;

    public BigInteger Vital { get; set; }
    public float      RigidVelocityY { get { return _Rigid.velocity.y; } }
    public bool       IsWaitCrashEffect { get; set; }

    // Use this for initialization
    private void Start()
    {
        // UpdateWait is set first, so the ball stays inert until the game is running.
        _Update   = UpdateWait;
        _Rigid    = GetComponent<Rigidbody2D>();
        _Shake    = GetComponent<Shake>();
        _Animator = GetComponent<Animator>();
        _Param    = Singleton<ParameterManager>.Instance;

        SetScaleAndSpeed();
    }

    // Update is called once per frame
    private void Update()
    {
        _Update();
    }

    // 地面に落ちたか判定
    public void FixedUpdate()
    {
        var scaling   = Mathf.Clamp(_Scaling, Define.BallScaling, Define.BallScalingMax);
        // Adds the clamped scale times the collider radius to the centre height, so the test
        // checks the ball's top edge against y = 0.
        var checkPosY = transform.position.y + scaling * GetComponent<CircleCollider2D>().radius;

        if(checkPosY < 0.0f)
        {
            if(_IsDeadCheck)
            {
                Singleton<GameManager>.Instance.OnDead();
                // Freezes the state machine and physics after reporting the death.
                this.SendMessageFinishedBall();
            }
            _IsDeadCheck = true;
        }
        else
        {
            _IsDeadCheck = false;
        }
    }

    public void UpdateWait()
    {
        if(Singleton<GameManager>.Instance.IsGame)
        {
            _Update = UpdateGame;
            GetComponent<Collider2D>().enabled = true;

            // ゲーム開始時はちょっと左右に振る
            var rand = Utility.GetRandom(-70, 70) * 0.01f;
            var velo = new Vector2(rand, 1.0f);
            if(Singleton<TutorialManager>.Instance.IsTutorial &&
               Singleton<TutorialManager>.Instance.CurrentCmd == TutorialCommand.Cmd.Reflection)
            {
                // The reflection tutorial uses a fixed direction, so every run follows the same
                // path.
                velo = new Vector2(0.3f, 1.0f);
            }
            // Normalizing first means the launch speed equals _Speed whatever the random tilt was.
            velo         = velo.normalized;
            _Rigid.velocity = velo * _Speed;
        }
        else
        {
            GetComponent<Collider2D>().enabled = false;
        }
    }

    private void UpdateGame()
    {
        if(Singleton<TutorialManager>.Instance.IsTutorial &&
           Singleton<TutorialManager>.Instance.CurrentCmd == TutorialCommand.Cmd.Reflection)
        {
            if(_Rigid.velocity.y < 0.0f)
            {
                // Pauses only while falling, once the ball reaches the tutorial pause height, and
                // snaps it to exactly that height.
                if(transform.position.y <= Define.TutorialPauseBallPosY)
                {
                    TutorialPause(pause: true, y: Define.TutorialPauseBallPosY);
                }
            }
        }
    }

    private void UpdateFreeze()
    {
    }

    private void UpdatePrepareShot()
    {
        var diff = ShotPos - this.transform.position;
        // Distance is measured before this frame's move, so the snap below uses the previous
        // frame's gap.
        var diffLen = diff.sqrMagnitude;
        // Covers 5% of the remaining gap each frame, which eases the ball in and never lands
        // exactly, hence the threshold snap.
        this.transform.position += diff * 0.05f;

        var scale = this.transform.localScale.x - Define.BallScalingShot;
        // Moves the scale 10% toward the shot scale, for example from 2 toward 6 it becomes 2 - (2
        // - 6) * 0.1 = 2.4.
        scale = this.transform.localScale.x - scale * 0.1f;
        scale = System.Math.Max(scale, Define.BallScaling);
        this.transform.localScale = new Vector3(scale, scale, 1);

        // A squared distance under 0.1 (about 0.32 units) counts as arrived; position and scale
        // then snap to their targets.
        if(diffLen < 0.1f)
        {
            Singleton<GameManager>.Instance.OnShot();

            _Update = UpdateShotFollowCamera;
            this.transform.localScale = Vector3.one * Define.BallScalingShot;
            this.transform.position = ShotPos;
            this.GetComponent<Collider2D>().enabled = true;
            this.GetComponent<Collider2D>().isTrigger = true;

            var release = 0.0f;
            // Launch boost is the energy capped at MaxReleaseSpeed, so an energy of 5 gives a
            // first speed of 25.
            if(_Param.Energy >= (int)Define.MaxReleaseSpeed)
            {
                release = Define.MaxReleaseSpeed;
            }
            else
            {
                release = BigInteger.ToInt32(_Param.Energy);
            }
            _FirstSpeed = ShotDefaultSpeed + release;
            _Rigid.velocity = new Vector2(0, _FirstSpeed);
            _Rigid.position = ShotPos;
            _Rigid.isKinematic = false;
            // Vital starts equal to the energy at launch, so the ratio of Vital to energy starts
            // at its initial value.
            Vital = _Param.Energy;
            this._PosCamera = Camera.main.transform.position;
        }
    }

    private void UpdateShotFollowCamera()
    {
        // The camera attaches only once the rising ball reaches the camera's saved height, so the
        // shot is first seen from a fixed view.
        if(transform.position.y >= _PosCamera.y)
        {
            _Update = UpdateShot;
            SetCameraParent(true);
        }
    }

    private void SetCameraParent(bool attach)
    {
        if(attach)
        {
            Camera.main.transform.SetParent(transform, true);
            var cameraPos = Camera.main.transform.localPosition;
            // Zeroing the local y centres the camera vertically on the ball while keeping its x
            // and z offsets.
            cameraPos.y                       = 0.0f;
            Camera.main.transform.localPosition = cameraPos;
        }
        else
        {
            Camera.main.transform.SetParent(null, true);
        }
    }

    private void UpdateShot()
    {
        // チュートリアルの場合は発射ポイントに来たら一時停止
        if(Singleton<TutorialManager>.Instance.IsTutorial)
        {
            // CurrentParam true means pause at the shot height, while false means resume
            // immediately; each reports the action as done.
            if(Singleton<TutorialManager>.Instance.CurrentCmd == TutorialCommand.Cmd.WaitShot &&
               (bool)Singleton<TutorialManager>.Instance.CurrentParam == true)
            {
                if(transform.position.y >= Define.TutorialShotBallPosY)
                {
                    TutorialPause(pause: true, y: Define.TutorialShotBallPosY);
                    Singleton<TutorialManager>.Instance.IsEndAction = true;
                }
            }
            else if(Singleton<TutorialManager>.Instance.CurrentCmd == TutorialCommand.Cmd.WaitShot &&
                    (bool)Singleton<TutorialManager>.Instance.CurrentParam == false)
            {
                TutorialPause(false);
                Singleton<TutorialManager>.Instance.IsEndAction = true;
            }
        }

        // Kinematic here means the ball is paused by the tutorial or held in a boss performance,
        // so only taps, size and camera rise are handled.
        if(_Rigid.isKinematic)
        {
            TapPowerup();

            var rate            = BigInteger.Rate(this.Vital, _Param.Energy);
            var scale           = Mathf.Lerp(1.0f, Define.BallScalingShot, rate);
            transform.localScale = Vector3.one * scale;

            if(_AttackBossRadius > 0.0f)
            {
                // ボスに接近中。少しずつカメラの高さを上げていく。
                var savePos = this._Shake.SavePosition;
                // Raises the shake's rest height by the per-second rate, so across the performance
                // it climbs about the boss radius minus half the ball's radius.
                savePos.y += (Time.deltaTime * _AttackBossRadius);
                this._Shake.SavePosition = savePos;

                var pos = Camera.main.transform.position;
                pos.y = _Shake.SavePosition.y;
                Camera.main.transform.position = pos;
            }
        }
        else
        {
            // With no Vital left the ball stops, and the death effect and sound start while
            // waiting for the end animation.
            if(this.Vital <= 0)
            {
                // エネルギー切れ
                _Rigid.isKinematic = true;
                _Update            = UpdateWaitDestroy;
                _Animator.SetInteger("Param", 0);

                // 発射エフェクトを削除(消えずに残る場合があるので)
                if(_EftPowerup != null)
                {
                    _EftPowerup.SetActive(false);
                    _EftPowerup = null;
                }
                _EftDead = Singleton<EffectManager>.Instance.Get(EffectManager.Def.EFT_DEAD);
                _EftDead.transform.position = transform.position;
                Singleton<SoundManager>.Instance.PlaySe(SoundManager.Se.Dead);
                Singleton<SoundManager>.Instance.StopSe(SoundManager.Se.ReleaseBall);
            }
            else
            {
                TapPowerup();

                // 残エネルギー量から現在の速度とサイズを計算
                var remainRate = BigInteger.Rate(this.Vital, _Param.Energy);
                // Floored at 0.1 so the speed never drops below Lerp(5, _FirstSpeed, 0.1) and the
                // ball keeps rising.
                remainRate = System.Math.Max(remainRate, 0.1f);
                _Rigid.velocity = new Vector2(0, Mathf.Lerp(5.0f, _FirstSpeed, remainRate));
                // The camera is detached around the scale change because, as a child, its world
                // position would otherwise move with the ball's scale; reattaching re-centres it.
                SetCameraParent(false);
                var scale = Mathf.Lerp(1.0f, Define.BallScalingShot, remainRate);
                transform.localScale = Vector3.one * scale;
                SetCameraParent(true);

                // 残量10%で発射SEを止める
                if(remainRate <= 0.1f && Singleton<SoundManager>.Instance.PlayingSe(SoundManager.Se.ReleaseBall))
                {
                    Singleton<SoundManager>.Instance.StopSe(SoundManager.Se.ReleaseBall);
                }
            }
        }
    }

    private void UpdateWaitDestroy()
    {
        // Waits for both the DeadEnd animation state and the death effect to be deactivated before
        // moving on.
        if(_Animator.GetCurrentAnimatorStateInfo(0).IsName("DeadEnd") &&
           !_EftDead.activeSelf)
        {
            if(!IsWaitCrashEffect)
            {
                Singleton<GameManager>.Instance.OnResult();
                _Update = UpdateFreeze;
            }
            else
            {
                // A pending boss crash effect delays the result until IsWaitCrashEffect is
                // cleared.
                _Update = UpdateWaitCrashBossEffect;
            }
        }
    }

    private void UpdateWaitCrashBossEffect()
    {
        if(!IsWaitCrashEffect)
        {
            Singleton<GameManager>.Instance.OnResult();
            _Update = UpdateFreeze;
        }
    }

    // 加速
    public void Acceleration(bool self = false)
    {
        _Param.BoundNum++;
        _BoundNum++;
        var nor = _Rigid.velocity.normalized;
        // Each bounce multiplies speed by 1 + RateSpeed, and a bounce just after a shot multiplies
        // it again by JustShotRate, both before the BallSpeedMax cap.
        _Speed *= (1.0f + Define.CalcEnergy.RateSpeed);
        // プレイ開始直後のリバウンドか
        if(Singleton<GameManager>.Instance.JustShot)
        {
            _Param.JustBoundNum++;
            _Speed *= Define.JustShotRate;
        }
        _Speed = System.Math.Min(_Speed, Define.BallSpeedMax);
        // The direction of the current velocity is kept and only its magnitude is replaced.
        _Rigid.velocity = nor * _Speed;
        // 加速したのでエネルギーを再計算
        _Param.CalcEnergy();

        // バウンドするたびに少し径が小さくなる
        {
            var val = Mathf.Clamp(_Scaling, Define.BallScaling, Define.BallScalingMax);
            // The shrink grows with the total bounce count and starts from the base size each
            // time, for example 3 - 3 * 0.01 * 5 = 2.85 with a rate of 0.01 after five bounces.
            val             = _Scaling - val * Define.CalcEnergy.RateSize * _BoundNum;
            val             = Mathf.Clamp(val, Define.BallScaling, Define.BallScalingMax);
            transform.localScale = new Vector3(val, val, 1);
        }
    }

    // キルゾーンに当たった
    private void SendMessageFinishedBall()
    {
        // 削除モードに入る
        if(_Update != null)
        {
            // Guards let this run even if Start has not assigned the state or the body.
            _Update = UpdateFreeze;
        }
        if(_Rigid != null)
        {
            // 物理演算停止
            _Rigid.isKinematic = true;
        }
    }
    
    private void SendMessageShot()
    {
        // Physics stops so that UpdatePrepareShot can move the transform directly.
        _Rigid.isKinematic = true;      // 一旦移動
        _Update            = UpdatePrepareShot;
        this.EffectPowerUp();
    }

    // 壁に当たった時
    public void OnCollisionEnter2D(Collision2D collision)
    {
        // 床で跳ね返った時だけ加速
        if(collision.gameObject.tag == Define.TAG_NAME_REFLECT)
        {
            Acceleration();
        }
    }

    public void SetScaleAndSpeed()
    {
        // 経験値から初期速度を決定
        _Speed = _Param.GetBallFirstSpeed();
        _Scaling = _Param.GetBallSize();
        var val             = Mathf.Clamp(_Scaling, Define.BallScaling, Define.BallScalingMax);
        transform.localScale = new Vector3(val, val, 1);

        SetPositionFromScaling(val);
    }

    /// <summary>
    /// Larger balls start higher so they fit above the ground, for example a scaling of 5 gives y =
    /// 8 + 0.7 = 8.7.
    /// </summary>
    public void SetPositionFromScaling(float scaling)
    {
        var pos = DefaultPos;
        if(scaling >= 4.0f)
        {
            pos.y += 0.7f * (scaling - 4.0f);
        }
        this.transform.position = pos;
    }

    // ボスとの戦闘演出
    public void StartPerformance(GameObject boss, float sec, System.Action cb)
    {
        _Rigid.isKinematic = true;

        var pos        = boss.transform.position;
        _AttackBossRadius = boss.GetComponent<CircleCollider2D>().radius * boss.transform.localScale.y;
        pos.y          -= _AttackBossRadius;
        var myRadius    = GetComponent<CircleCollider2D>().radius * transform.localScale.y;
        // Places the ball directly beneath the boss with the two circles touching, both radii
        // taken in world scale.
        pos.y          -= myRadius;
        transform.position = pos;

        // 攻撃エフェクトを表示
        var eft = Singleton<EffectManager>.Instance.Get(EffectManager.Def.EFT_ATTACK);
        eft.transform.SetParent(this.transform, false);

        SetCameraParent(false);

        // Appends cleanup to the caller's delegate, so the caller's callback runs first and then
        // the camera and physics are restored.
        cb += () =>
              {
                  _AttackBossRadius = 0.0f;
                  eft.SetActive(false);
                  FinishPerformance();
                  Singleton<SoundManager>.Instance.StopSe(SoundManager.Se.BattleBoss);
              };

        // 音と細かい揺れを開始
        _AttackBossRadius -= myRadius * 0.5f;
        // Turns the distance into a rise per second, so UpdateShot covers it in sec seconds.
        _AttackBossRadius =  _AttackBossRadius / sec;

        _Shake.StartShake(cb, sec);
        Singleton<SoundManager>.Instance.PlaySe(SoundManager.Se.BattleBoss);
    }

    private void FinishPerformance()
    {
        // With Vital left, physics resumes after 0.8 seconds; otherwise at once, so the next
        // UpdateShot takes the death branch.
        if(this.Vital > 0)
        {
            Utility.SetTimer(0.8f, () =>
            {
                _Rigid.isKinematic = false;
                SetCameraParent(true);
            });
        }
        else
        {
            _Rigid.isKinematic = false;
            SetCameraParent(true);
        }
    }

    // バウンド数に応じて発射エフェクトを切り替える
    private void EffectPowerUp()
    {
        // Table holds pairs of a bounce threshold and an effect id, scanned from the last pair
        // backward; the first pair whose threshold is met picks the effect.
        for(var i = Define.PowerUpEffectTable.Length - 2; i >= 0; i -= 2)
        {
            if(_Param.BoundNum >= Define.PowerUpEffectTable[i])
            {
                if(_EftPowerup != null)
                {
                    _EftPowerup.SetActive(false);
                }
                var obj = Singleton<EffectManager>.Instance.Get((EffectManager.Def) Define.PowerUpEffectTable[i + 1]);
                if(obj != null)
                {
                    obj.transform.SetParent(this.transform, false);
                    obj.transform.localPosition = Vector3.zero;
                    _EftPowerup                 = obj;
                }
                break;
            }
        }
        Singleton<SoundManager>.Instance.PlaySe(SoundManager.Se.ReleaseBall);
    }

    // タップでエネルギーを回復
    private void TapPowerup()
    {
        if(Singleton<UIManager>.Instance.IsTap())
        {
            _CountButtonTap++;

            var idxEffect = EffectManager.Def.EFT_BULLET;
            // From the 21st tap onward a different effect is shown.
            if(_CountButtonTap >= 21)
            {
                idxEffect = EffectManager.Def.EFT_TAP_END;
            }
            var obj = Singleton<EffectManager>.Instance.Get(idxEffect);
            obj.transform.parent      = this.transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;

            if (Vital > 0)
            {
                // Adds a rounded-up percentage of Vital with integer division, for example Vital
                // 1000 at a rate of 0.05 gives 1000 * 5 / 100 = 50.
                var addVital = Vital * (int) System.Math.Ceiling(Define.PowerUpTapRate * 100) / 100;
                if (addVital <= 0)
                {
                    // Small Vital rounds to 0, so the fraction is accumulated instead; Vital 10 at
                    // 0.05 adds 0.5 per tap and yields 1 every second tap.
                    _ButtonTapAdd += BigInteger.ToInt32(Vital) * Define.PowerUpTapRate;
                    if (_ButtonTapAdd >= 1.0f)
                    {
                        addVital = (int) _ButtonTapAdd;
                        _ButtonTapAdd -= (int) _ButtonTapAdd;
                    }
                }
                Vital += addVital;
                // Energy rises by the same amount, so the ratio of Vital to energy changes with
                // each tap.
                _Param.Energy += addVital;
            }
        }
    }

    // チュートリアルの一時停止制御
    // true : 球を停止    false : 再開
    public void TutorialPause(bool pause, float? y = null)
    {
        if(pause)
        {
            // Velocity is saved before going kinematic, so resuming restores the exact motion;
            // resuming without a prior pause restores the default zero vector.
            _TutorialVelocity  = _Rigid.velocity;
            _Rigid.isKinematic = true;
            if(y != null)
            {
                Vector3 pos = this.transform.position;
                pos.y                      = y.Value;
                this.transform.position = pos;
            }
        }
        else
        {
            _Rigid.isKinematic = false;
            _Rigid.velocity = _TutorialVelocity;
        }
    }
}
