/*
 * Activates pooled enemy children in waves once the score reaches scoreBlock. activeChildrenCount
 * is both the live count and the index of the next child to enable; EnemyController lowers it on
 * each disable.
 */
using UnityEngine;

public class WaveMaker : MonoBehaviour
{
    [SerializeField] int waveSize;
    [SerializeField] int scoreBlock;
    [SerializeField] int waveOffset;

    int activeChildrenCount;

    /// <summary>
    /// With 0 active, waveSize 3 and 5 children, children 0 to 2 are enabled. The loop stops early
    /// when children run out.
    /// </summary>
    public void NewWave() {
        if (GameData.score >= scoreBlock)
        {
            while (activeChildrenCount < waveSize)
            {
                if (transform.childCount <= activeChildrenCount)
                {
                    break;
                }
                else 
                {
                    transform.GetChild(activeChildrenCount).gameObject.SetActive(true);
                }           
                activeChildrenCount++;
            }
        }
    }

    private void Update()
    {
        // After a cleared wave, waveSize grows by waveOffset only if the result stays under the
        // child count. With 6 children and an offset of 2, a size of 3 becomes 5, but 5 stays 5.
        if (GameData.score >= scoreBlock && activeChildrenCount <= 0)
        {
            if (waveSize + waveOffset < transform.childCount)
            {
                waveSize += waveOffset;
                NewWave();
            }
            else 
            {
                NewWave();
            }
        }
    }

    public void LowerActiveChildCount(int amount) 
    {
        if (activeChildrenCount > 0) {
            activeChildrenCount -= amount;
        }
    }
}
