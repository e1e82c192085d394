using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A short message over the screen: the prefab "Prefabs/MessageFlyBy" placed under a parent at an
/// anchored position. It drifts up, fades out and then removes itself.
/// </summary>
public class MessageFlyBy : MonoBehaviour {
    const string PREFAB_PATH = "Prefabs/MessageFlyBy";
    const float RISE = 100f;
    const float RISE_TIME = 1.5f;
    const float FADE_TIME = 0.5f;

    public Text messageText;

    public static MessageFlyBy create(string message, Transform parent, Vector2 position) {
        GameObject flyByObject = Instantiate(Resources.Load<GameObject>(PREFAB_PATH), parent, false);
        MessageFlyBy flyBy = flyByObject.GetComponent<MessageFlyBy>();
        flyBy.messageText.text = message;
        RectTransform tf = flyByObject.GetComponent<RectTransform>();
        tf.anchoredPosition = position;
        flyBy.flyBy(tf);
        return flyBy;
    }

    /// <summary>A notice over the card field (a combo, the time left).</summary>
    public static MessageFlyBy createConsecutiveComboMessage(string message, Transform parent, Vector2 position) {
        return create(message, parent, position);
    }

    /// <summary>The "mana full" notice over the board, in the faction's colour.</summary>
    public static MessageFlyBy createManaFullFlyBy(string message, Transform parent, Vector2 position, Color color) {
        MessageFlyBy flyBy = create(message, parent, position);
        flyBy.messageText.color = color;
        return flyBy;
    }

    void flyBy(RectTransform tf) {
        Sequence sequence = DOTween.Sequence();
        sequence.Append(tf.DOAnchorPos(tf.anchoredPosition + new Vector2(0f, RISE), RISE_TIME));
        sequence.Append(messageText.DOFade(0f, FADE_TIME));
        sequence.OnComplete(() => Destroy(gameObject));
    }
}
