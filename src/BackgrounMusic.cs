using UnityEngine;

public class BackgrounMusic : MonoBehaviour {
    private AudioSource music; //BGM

    public AudioClip LevelBGMusic;

    private void Awake() {
        // 取得當前場景裡所有帶有 BGMusic Tag 的 GameObject
        GameObject[] objs = GameObject.FindGameObjectsWithTag("BGMusic");

        // 如果場景裡面 大於1 個 BGMusic Tag 的 GameObject
        if (objs.Length > 1) {
            // 則刪掉當前這個 多餘的BGMusic GameObject
            Destroy(this.gameObject);
        }
        // Destroy takes effect only after this frame, so the lines below still run on a duplicate.
        music = objs[0].GetComponent<AudioSource>();
        // Returns 0 if SystemVol was never saved, so the music then starts silent.
        music.volume = PlayerPrefs.GetFloat("SystemVol");
        music.clip = LevelBGMusic;
        music.Play();
        //這一行把這個物件設不會被清理
        DontDestroyOnLoad(this.gameObject);
    }
}
