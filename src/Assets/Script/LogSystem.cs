/*
 * Shows queued messages as a scrolling on-screen log, one line at a time. Enqueue stores each
 * sentence and its name in two queues kept in step. Update waits for the interval and canLog, then
 * Dequeue creates a LogText line under MainCanvas/LogSystem, pushes the shown lines down by its
 * height and fades it in. canLog is set again only when the fade ends. Names such as Question and
 * WarpQuestion let the Change methods rewrite lines later. Start must run before Enqueue, because
 * it creates the queues.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class LogSystem : MonoBehaviour {
    //表示する文
    private Queue<string> sentence;

    //表示してる名前
    private Queue<string> logName;

    //表示してるログ
    private List<GameObject> log;

    //次のログを表示できる時間
    private float time;

    //次のログを表示できるまでの間隔
    private float interval;

    //ログのプレハブ
    private GameObject logText;

    //ログを出すのを許可するかどうか
    private bool canLog;

    //初期化
    void Start () {
        logText = Resources.Load("GUI/LogText") as GameObject;

        logName = new Queue<string>();
        sentence = new Queue<string>();

        time = 0.0f;
        interval = 1f;
        canLog = true;

        log = new List<GameObject>();
    }

    //経過秒計算
    void Update()
    {
        // time stops growing once it reaches interval and stays ready while waiting for a message
        // or for canLog.
        if (time < interval) {
            time += Time.deltaTime;    
        }

        if (time >= interval && sentence.Count > 0 && canLog) {
            time = 0f;
            Dequeue();

            canLog = false;
        }
    }

    //キューに入れる
    public void Enqueue(string sentence , string logName){
        // A question drops every message still waiting, so it becomes the next line shown.
        if (logName == "Question" || logName == "WarpQuestion")
        {
            this.sentence.Clear();
            this.logName.Clear();
        }

        this.sentence.Enqueue(sentence);
        this.logName.Enqueue(logName);

        // More than ten waiting messages shorten the gap to 0.7 seconds. Only an enqueue that
        // leaves exactly one message waiting restores 1 second.
        if (this.sentence.Count > 10){
            interval = 0.7f;    
        }

        if (this.sentence.Count == 1){
            interval = 1f;
        }
    }

    private void Dequeue(){
        //Logのアニメーション
        GameObject newLog = Instantiate<GameObject>(logText, GameObject.Find("MainCanvas/LogSystem").transform.position, Quaternion.identity);

        newLog.name = logName.Dequeue();
        newLog.transform.SetParent(GameObject.Find("MainCanvas/LogSystem").transform);
        newLog.GetComponent<Text>().text = sentence.Dequeue();
        newLog.transform.localScale = new Vector3(1, 1, 1);

        foreach (GameObject logs in log){
            StartCoroutine(Move(logs.gameObject, newLog.GetComponent<RectTransform>().sizeDelta.y));
        }

        log.Add(newLog);

        StartCoroutine(Appear(log[log.Count - 1]));
    }

	//Logのテキストを変更
	public bool ChangeWrapFloorCount(int floorNumber){
		//最後のLogに対して処理を行うので、最後のLogの名前が違う場合は行わない
		if (log[log.Count - 1].name != "WarpQuestion")
		{
			return false;
		}

		log[log.Count - 1].GetComponent<Text>().text = "何階にワープしますか?   " + floorNumber + "階";

		return true;
	}

    //Logのテキストを変更
    public bool ChangeQuestion(string text , bool isTrue)
    {
        for (int i = 0; i < log.Count; i++)
        {
            if (log[i].name == "Question")
            {
                if (isTrue)
                {
                    log[i].GetComponent<Text>().text = text + " <color=orange>はい</color> いいえ";
                }
                else
                {
                    log[i].GetComponent<Text>().text = text + " はい <color=orange>いいえ</color>";
                }

                return true;
            }
        }

        return false;
    }

    public void FinishQuestion()
    {
        // Renaming the last line to Log stops later Change calls from matching that line.
        log[log.Count - 1].name = "Log";
    }

    //指定された長さだけログを移動させる
    private IEnumerator Move(GameObject obj , float value){
        Vector3 pos = obj.transform.localPosition;
        int count = 0;
        int frame = 15;
        float add = (value / frame);

        while (count < frame){
            pos.y -= add;

            obj.transform.localPosition = pos;

            yield return null;

            count++;
        }

        // Every running Move checks this after its 15 frames. With five lines shown and one added,
        // Count is 6, so the first Move to finish removes the oldest line and the others then see
        // 5 and skip.
        if(log.Count == 6){
            log[0].GetComponent<LogText>().Delete();
            log.RemoveAt(0);
        }
    }

    //ログを徐々に見えるようにする
    private IEnumerator Appear(GameObject obj)
    {
        int count = 0;
        int frame = 15;
        Color temp = obj.GetComponent<Text>().color;

        temp.a = 0f;
        obj.GetComponent<Text>().color = temp;

        while (count < frame)
        {
            Color color = obj.GetComponent<Text>().color;

            // Fifteen steps of 0.06 take alpha from 0 to 0.9.
            color.a += 0.06f;
            obj.GetComponent<Text>().color = color;

            yield return null;

            count++;
        }

        canLog = true;
    }
}
