using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;

public class ZombieCreateCenter : MonoBehaviour
{
    [HideInInspector]
    public int[] NowWaveValue; //当前波的值
    [Header("波战力设置,注意：数组数量要与最后一波的值要对上")]
    public int[] WaveValueTotal; //总共波的值

    [Header("怪物池")]
    public GameObject[] Monster;
    public int[] MonsterValue;
    [Header("开始出现的波数：不要写0，会崩！！！")]
    public int[] AppearWave;

    [HideInInspector]
    public bool[] IsWaveFilled;
    private GameObject spawnedMonster;
    private float BetweenTimer = 7f;
    private float RandomTimer;

    // Start is called before the first frame update
    void Start()
    {
        NowWaveValue = new int[WaveValueTotal.Length]; //等于真实波数         
        IsWaveFilled = new bool[WaveValueTotal.Length];

        if (Setting.Instance.IsHardMode)
        {
            for (int i = 0; i < WaveValueTotal.Length; i++)
            {
                // Hard mode raises every wave budget by 40%, truncated toward zero: 10 becomes 14,
                // 7 becomes 9.
                WaveValueTotal[i] = (int)(WaveValueTotal[i] * 1.4f);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (LevelManager.instance.IsBossFight && !LevelManager.instance.Win)
        {
            //更新计时
            if (CameraMove.instance.IsStart)
            {
                RandomTimer += Time.deltaTime;
            }
            // Boss spawn delay shrinks by 0.003 per second from 7, stopping once it is no longer
            // above 1.5.
            if (BetweenTimer > 1.5f)
            {
                BetweenTimer -= 0.003f * Time.deltaTime;
            }

            // RandomTimer grows only after the camera has started, so boss spawns wait for it.
            if (RandomTimer > BetweenTimer)
            {
                RandomTimer = 0;
                int num = UnityEngine.Random.Range(0, Monster.Length);
                // The prefab itself is moved before Instantiate, so the copy takes that position;
                // x lies between -6 and 2, z is an even value from 8 to 16.
                Monster[num].transform.position = new Vector3(UnityEngine.Random.Range(2f, -6f), 5, UnityEngine.Random.Range(4, 9) * 2);
                Instantiate(Monster[num]);
            }

        }

        if (!LevelManager.instance.IsBossFight)
        {
            //循环
            for (int i = 0; i < IsWaveFilled.Length; i++) //循环遍历检查波数
            {
                // Only the current wave (WaveCount is 1-based) is filled, and only until
                // IsWaveFilled is set.
                if (!IsWaveFilled[i] && i == (LevelManager.instance.WaveCount - 1))
                {
                    // Monsters are drawn at random until the budget is exactly met, or what is left
                    // of it is below the least value a monster of this wave has; a draw too early
                    // for this wave or overshooting the budget is destroyed and its value refunded.
                    int least = int.MaxValue;
                    for (int m = 0; m < Monster.Length; m++)
                    {
                        if (AppearWave[m] <= LevelManager.instance.WaveCount || AppearWave[m] == 0)
                        {
                            least = Math.Min(least, MonsterValue[m]);
                        }
                    }
                    while (WaveValueTotal[i] - NowWaveValue[i] >= Math.Max(least, 1))
                    {
                        int num = UnityEngine.Random.Range(0, Monster.Length);
                        Monster[num].transform.position = new Vector3(UnityEngine.Random.Range(2f, -6f), 5, UnityEngine.Random.Range(4, 9) * 2);
                        spawnedMonster = Instantiate(Monster[num]);
                        LevelManager.instance.MonsterSummonCount++;
                        NowWaveValue[i] += MonsterValue[num];

                        // A monster is kept only once WaveCount has reached its AppearWave;
                        // Monster, MonsterValue and AppearWave must line up by index.
                        if (AppearWave[num] > LevelManager.instance.WaveCount && AppearWave[num] != 0)
                        {
                            NowWaveValue[i] -= MonsterValue[num];

                            Destroy(spawnedMonster);
                            LevelManager.instance.MonsterSummonCount -= 1;
                        }

                        if (NowWaveValue[i] > WaveValueTotal[i]) //否则的话，废除当前怪物摧毁后补充一次怪物血量  
                        {
                            NowWaveValue[i] -= MonsterValue[num];

                            Destroy(spawnedMonster);
                            LevelManager.instance.MonsterSummonCount -= 1;
                        }

                    }
                    // A budget that no kept draws can meet exactly stays unmet.
                    if (NowWaveValue[i] == WaveValueTotal[i])
                    {
                        IsWaveFilled[i] = true;
                    }
                }
            }
        }
    }
}
