using UnityEngine;

public delegate void TouchSwipeEventHandler(object sender, InputManager.Swipe s);

/// <summary>
/// Turns a press that moves far enough before its release into a swipe.
/// </summary>
public class InputManager : MonoBehaviour
{
    public enum Swipe
    {
        Left,
        Right,
        Up,
        Down
    }

    /// <summary>
    /// How far, in pixels, a press must move along its main direction to count as a swipe.
    /// </summary>
    private const float SwipeThreshold = 50f;

    public static InputManager Instance;

    public event TouchSwipeEventHandler TouchSwipe;

    private bool m_Pressed;
    private Vector3 m_PressPosition;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            m_Pressed = true;
            m_PressPosition = Input.mousePosition;
        }

        if (m_Pressed && Input.GetMouseButtonUp(0))
        {
            m_Pressed = false;
            // mousePosition has y up, so a positive y move is a swipe up.
            Vector3 move = Input.mousePosition - m_PressPosition;
            if (Mathf.Abs(move.x) >= Mathf.Abs(move.y))
            {
                if (Mathf.Abs(move.x) >= SwipeThreshold)
                {
                    OnSwipe(move.x < 0 ? Swipe.Left : Swipe.Right);
                }
            }
            else if (Mathf.Abs(move.y) >= SwipeThreshold)
            {
                OnSwipe(move.y > 0 ? Swipe.Up : Swipe.Down);
            }
        }
    }

    private void OnSwipe(Swipe s)
    {
        if (TouchSwipe != null)
        {
            TouchSwipe(this, s);
        }
    }
}
