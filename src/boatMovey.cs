/*
 * Bobs the object with DOTween: every distime seconds it tweens local Y alternately to +posY and
 * -posY over distime. After each downward tween has started with the old value, posY is redrawn
 * between 0.01 and itself, so 0.5 may become 0.3 and then at most 0.3.
 */
using UnityEngine;
using DG.Tweening;

public class boatMovey : MonoBehaviour
{
    public float time = 0;
    public float posY = 0.5f;
    public float distime = 0.5f;
    public bool istop = true;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        if (time > distime)
        {
            if (istop)
            {
                transform.DOLocalMoveY(posY, distime);
            }
            else
            {
                transform.DOLocalMoveY(-posY, distime);
                posY = UnityEngine.Random.Range(0.01f, posY);
            }
            istop = !istop;
            time = 0;
        }
    }
}
