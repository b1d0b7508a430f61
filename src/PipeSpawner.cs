/*
 * Spawns pipe copies at this object's position with a random vertical offset within plus or minus
 * height, destroying each after 15 seconds. The spawn delay is maxTime for the first 10 seconds,
 * random up to 30 seconds, then random while maxTime shrinks toward minTime.
 */
using UnityEngine;

public class PipeSpawner : MonoBehaviour
{
    public float maxTime = 5;
    public float minTime = 1;
    float _theMaxTime;
    float timer = 0;
    float timerGame = 0f;
    public GameObject pipe;
    public float height;
    void Update()
    {
        // _theMaxTime starts at 0, so the first pipe appears on the second frame, once timer
        // exceeds zero.
        if (timer > _theMaxTime)
        {
           
            GameObject newPipe = Instantiate(pipe);
            newPipe.transform.position = transform.position + new Vector3(0, Random.Range(-height, height), 0);
            Destroy(newPipe, 15);
            timer = 0;


            if (timerGame > 30f)
            {
                _theMaxTime = Random.Range(minTime, maxTime);

                maxTime -= Time.deltaTime * 0.1f;

                if (maxTime <= minTime)
                {
                    maxTime = minTime;
                }
            }
            else if (timerGame > 10f)
            {
                _theMaxTime = Random.Range(minTime, maxTime);
            }
            else
            {
                _theMaxTime = maxTime;
            }
        }
        timerGame += Time.deltaTime;
        timer += Time.deltaTime;
    }
}
