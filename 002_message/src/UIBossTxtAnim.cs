using System.Collections;
using UnityEngine;

/// <summary>
/// A world boss damage line: the attacker's name in his card's colour and the damage, rising and
/// fading over duration seconds; at its end onAnimEnd gets the object back for the pool.
/// </summary>
public class UIBossTxtAnim : MonoBehaviour
{
    public delegate void OnAnimEnd(GameObject go);

    public UILabel nameLabel;
    public UILabel damageLabel;
    public UIWidget root;
    public float duration = 1.5f;
    public float rise = 80f;

    public OnAnimEnd onAnimEnd;

    public void SetData(int damage, string playerName, Color nameColor)
    {
        nameLabel.text = playerName;
        nameLabel.color = nameColor;
        damageLabel.text = "-" + damage;
    }

    public void PlayAnim()
    {
        StopAllCoroutines();
        StartCoroutine(Rise());
    }

    private IEnumerator Rise()
    {
        Vector3 start = transform.localPosition;
        float elapsed = 0f;
        while (elapsed < duration)
        {
            float t = elapsed / duration;
            transform.localPosition = start + new Vector3(0f, rise * t, 0f);
            if (root != null)
            {
                root.alpha = 1f - t * t;
            }
            yield return null;
            elapsed += Time.deltaTime;
        }
        if (root != null)
        {
            root.alpha = 1f;
        }
        if (onAnimEnd != null)
        {
            onAnimEnd(gameObject);
        }
    }
}
