/*
 * Runs a loading screen: in the scene named "Loading" it starts an async load of build index 2
 * with activation held back. Each frame it eases a slider toward the load progress and shows it as
 * a whole percentage. Once the slider reads 100 it lets the new scene activate.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Globe
{
    public static string nextSceneName;
}

public class LoadScene : MonoBehaviour
{
    public Slider loadingSlider;
    public Text LoadingText;
    private float Value;
    private AsyncOperation operation;
    private float loadSpeed = 4f;

    void Start()
    {
        loadingSlider.value = 0;

        // When Manager's isOnce is false, the slider eases at speed 1 instead of 4, and the same
        // speed is written back to Manager.
        if (!Manager.Instance.isOnce)
        {
            loadSpeed = 1f;
            Manager.Instance.IsLoadSpeed = 1f;
        }


        if (SceneManager.GetActiveScene().name == "Loading")
        {
            StartCoroutine(AsyncLoading());
        }
    }

    IEnumerator AsyncLoading()
    {
        operation = SceneManager.LoadSceneAsync(2);
        operation.allowSceneActivation = false;
        yield return operation;
    }

    void Update()
    {
        Value = operation.progress;
        // While activation is held back, Unity stops progress at 0.9, so that point counts as
        // fully loaded.
        if (operation.progress >= 0.9f)
        {

            Value = 1.0f;
        }

        if (Value != loadingSlider.value)
        {
            // At 60 fps with speed 4, each frame closes about 6.7% of the remaining gap.
            loadingSlider.value = Mathf.Lerp(loadingSlider.value, Value, Time.deltaTime * loadSpeed);
            // Lerp only approaches the target, so it is snapped once within 0.01.
            if (Mathf.Abs(loadingSlider.value - Value) < 0.01f)
            {
                loadingSlider.value = Value;
            }
        }

        LoadingText.text = ((int)(loadingSlider.value * 100)).ToString() + "%";

        // Truncation means only a value of 1.0, reached through the snap above, gives 100.
        if ((int)(loadingSlider.value * 100) == 100)
        {
            operation.allowSceneActivation = true;
        }

    }
}
