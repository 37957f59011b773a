/*
 * Runs once before the first scene loads and adds ManagerScene additively, skipping the load when
 * a scene by that name is already valid.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ManagerSceneAutoLoader {

    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
    static void LoadManagerScene() {

        //ManagerSceneをロード済みなら処理を終了
        string managerSceneName = "ManagerScene";
        if (SceneManager.GetSceneByName(managerSceneName).IsValid())
            return;

        //ManagerSceneを加算ロード
        SceneManager.LoadScene(managerSceneName, LoadSceneMode.Additive);
    }

}
