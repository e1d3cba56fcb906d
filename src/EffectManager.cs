/*
 * Pools particle effect objects per effect kind so they are reused instead of instantiated on
 * demand. On Start, EffectManager loads one prefab per Def value and pre-creates the listed number
 * of inactive copies. Get moves a copy from the pool to the active list and switches it on.
 * EffectAutoDelete switches a copy off when its particles die or its timer runs out, and
 * EffectManager.Update then returns inactive copies to their pool.
 */
using UnityEngine;
using System.Collections.Generic;

public class EffectAutoDelete : MonoBehaviour
{
    public System.Action Callback { get; set; }

	public float KillSec;//死亡タイマー
	private ParticleSystem	_Particle;
	private float				_KillTimer;//死亡用タイマー

    void Start()
    {
		//ParticleSystem取得
		_Particle = GetComponent<ParticleSystem>();
		if ( null == _Particle )
		{   //ひとつもないのでここで子供チェックルーチンを作っておこう
			for ( int i = 0; i < transform.childCount; i++ )
			{
				_Particle = transform.GetChild(i).GetComponent<ParticleSystem>();
				if ( null != _Particle ) break;
			}
		}
    
		// -1 marks the timer as off, so an effect with KillSec of zero or less ends only when its
		// particles stop.
		_KillTimer = -1.0f;
		Reset();
    }

    void Update()
    {
		// With no ParticleSystem on the object or its children, only the KillSec timer can finish
		// it.
		if (null != _Particle && !_Particle.IsAlive())
        {
            Finished();
        }

		//削除するよ（時間になったら
		if (_KillTimer > 0)
		{
			_KillTimer -= Time.deltaTime;
			if (_KillTimer <= 0)
			{
				Finished();
			}
		}
    }

    void Finished()
    {
        if (Callback != null)
		{
            Callback();
		}

		Reset();

		gameObject.SetActive(false);
        // Reparenting under the shared Effect object collects finished copies there, wherever they
        // were attached while playing.
        transform.parent = Singleton<EffectManager>.Instance.EffectParent;
    }

	public void Reset()
	{
		// EffectManager calls this again each time a pooled copy is reused, restarting the
		// countdown from KillSec.
		if ( KillSec > 0 ) _KillTimer = KillSec;
	}
}

public class EffectManager : Singleton<EffectManager>
{
	public enum Def {
		EFT_REFLECTION,
		EFT_REFLECTION_JUST,
		EFT_ATTACK,
		EFT_CRASH_BOSS,
		EFT_CRASH_ENEMY,
		EFT_DEAD,
		EFT_BOOST_FIRST,
		EFT_BOOST_SECOND,
		EFT_POWERUP0,
		EFT_POWERUP1,
		EFT_POWERUP2,
		EFT_POWERUP3,
		EFT_POWERUP4,
		EFT_POWERUP5,
		EFT_POWERUP6,
		EFT_POWERUP7,
		EFT_POWERUP8,
		EFT_POWERUP9,
		EFT_BULLET,
		EFT_TAP_END,

		MAX
    };

	/// <summary>
	/// _Path and _PoolNum are indexed by (int)Def, so their entries must follow the Def order;
	/// EFT_CRASH_ENEMY gets 100 copies.
	/// </summary>
	static private string[] _Path =
	{
		Define.EFT_REFLECTION,
		Define.EFT_REFLECTION_JUST,
		Define.EFT_ATTACK,
		Define.EFT_CRASH_BOSS,
		Define.EFT_CRASH_ENEMY,
		Define.EFT_DEAD,
		Define.EFT_BOOST_FIRST,
		Define.EFT_BOOST_SECOND,
		Define.EFT_POWERUP0,
		Define.EFT_POWERUP1,
		Define.EFT_POWERUP2,
		Define.EFT_POWERUP3,
		Define.EFT_POWERUP4,
		Define.EFT_POWERUP5,
		Define.EFT_POWERUP6,
		Define.EFT_POWERUP7,
		Define.EFT_POWERUP8,
		Define.EFT_POWERUP9,
		Define.EFT_BULLET,
		Define.EFT_TAP_END,
	};

	static private int[] _PoolNum = 
	{
		10,		//EFT_REFLECTION
		3,		//EFT_REFLECTION_JUST
		1,
		1,
		100,		//多いかな？、ジャストショット時に大量に発生させたいね
		1,
		7,
		7,
		1,
		1,
		1,
		1,
		1,
		1,
		1,
		1,
		1,
		1,
		20,		//EFT_BULLET
		1,		//EFT_TAP_END
	};

	private Transform _Effect;


	private Dictionary<Def,List<GameObject> > _ListPool = new Dictionary<Def, List<GameObject>>();
	private Dictionary<Def,List<GameObject> > _ListActive = new Dictionary<Def, List<GameObject>>();

    public Transform EffectParent { get { return _Effect;  } }

    // Use this for initialization
    void Start () {

        // GameObject.Find returns null when no active object has this name, and .transform would
        // then throw.
        _Effect = GameObject.Find(Define.HIERARCHY_PARTICLE).transform;

		GameObject[] prefab = new GameObject[(int)Def.MAX];
		for(int i = 0; i < (int)Def.MAX; i ++){
			prefab[i] = Resources.Load(_Path[i]) as GameObject;
		}

		//Poolのリスト
		for (int i = 0; i < (int)Def.MAX; i ++)
		{
			List<GameObject> pool = new List<GameObject>();
			for (int j = 0; j < _PoolNum[i]; j ++)
			{
				GameObject obj = Instantiate(prefab[i]);
				obj.SetActive(false);

				pool.Add(obj);

            	obj.transform.SetParent(_Effect);
            }
			_ListPool.Add((Def)i, pool);
			_ListActive.Add( ( Def )i, new List<GameObject>());
		}

    }
    
	void Update()
	{
		try{

			//動いてるかどうか調べて挿れる
			for(int i = 0; i < _ListActive.Count; i ++)
			{
				List<GameObject> listActive = _ListActive[( Def )i];
				List<GameObject> listPool = _ListPool[( Def )i];

				for(int j = 0; j < listActive.Count; j ++)
				{
					if(null == listActive[j] || !listActive[j].activeSelf)
					{
						GameObject go = listActive[j];
						listPool.Add(go);
						// j-- keeps the loop on the item that slid into the removed slot.
						listActive.RemoveAt(j --);
					}
				}
			}
		}catch{

		}
	}


    public GameObject Get(Def def)
    {
		return GetEffect(def);
    }

	GameObject GetEffect(Def def)
	{
		List<GameObject> listPool = _ListPool[def];
		List<GameObject> listActive = _ListActive[def];
		
		// When every copy is busy, the oldest active one is switched off and reused; with
		// EFT_ATTACK's single copy, a second Get restarts the first effect.
		if(listPool.Count == 0)
		{
			GameObject go = listActive[0];
			listActive.RemoveAt(0);

			if(null != go) go.SetActive(false);

			listPool.Add(go);
		}

		if(listPool.Count > 0)
		{
			GameObject go = listPool[0];
			listPool.RemoveAt(0);
			if(null != go){
				go.SetActive(true);
				//コンテナに細工がしてあれば……
				if(null != go.GetComponent<EffectAutoDelete>())
				{
					go.GetComponent<EffectAutoDelete>().Reset();
				}
			}

			listActive.Add(go);

			return go;
		}

		return null;
	}

}
