using UnityEngine;

public class CountPassTime : MonoBehaviour {
    private float timer_f; //浮點數計數器
    private int timer_i; //整數計數器

    private void Update() {
        timer_f = Time.time; //拿取 Time.time 的數據
        // Flooring drops the fraction, so 2.9 seconds becomes 2.
        timer_i = Mathf.FloorToInt(timer_f); //整數取得該秒數並顯示

        // Runs every frame, so each second repeats many times.
        Debug.Log("►►►►►► 經過" + timer_i + "秒! ◄◄◄◄◄◄");
    }

}
