/*
 * On death, swaps the main UI for the lose screen and pauses the game.
 */
using System.Collections;
using UnityEngine;

public class PlayerDie : MonoBehaviour
{
    [SerializeField] GameObject loseScreen;
    [SerializeField] GameObject mainUi;
    [SerializeField] PauseButton pauseButton;
    [SerializeField] ResultsText resultsText;
    GameObject model;
    Health health;

    void Start()
    {
        model = transform.GetChild(0).gameObject;
        health = GetComponent<Health>();
    }

    public void Die()
    {
        mainUi.SetActive(false);
        loseScreen.SetActive(true);
        pauseButton.Pause();   
    }

    /// <summary>
    /// Blinks the model off for 0.2 seconds, then restarts itself after another 0.2 seconds while
    /// Health reports invincibility. The blinking therefore spans roughly the 1.4-second window.
    /// </summary>
    public IEnumerator DamageFlickering()
    {
        model.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        model.SetActive(true);
        if (health.GetInvincibility())
        {    
            yield return new WaitForSeconds(0.2f);
            StartCoroutine("DamageFlickering");
        }
    }
}
