using UnityEngine;

/// <summary>
/// One achievement. Its progress is saved in PlayerPrefs under its own key; reaching the goal
/// shows the achievement banner.
/// </summary>
public class Achievement
{
    public string Title;
    public string Description;
    public int Goal;

    private readonly string m_Key;
    private int m_Progress;

    /// <summary>
    /// Reads the saved progress for this index.
    /// </summary>
    public Achievement(int index, string title, string description, int goal)
    {
        m_Key = "Achievement" + index;
        Title = title;
        Description = description;
        Goal = goal;
        m_Progress = PlayerPrefs.GetInt(m_Key, 0);
    }

    /// <summary>
    /// Setting a new value saves it. The change that first meets the goal shows the banner.
    /// </summary>
    public int Progress
    {
        get
        {
            return m_Progress;
        }
        set
        {
            if (value == m_Progress)
            {
                return;
            }

            bool wasBelowGoal = m_Progress < Goal;
            m_Progress = value;
            PlayerPrefs.SetInt(m_Key, value);
            PlayerPrefs.Save();

            if (wasBelowGoal && m_Progress >= Goal)
            {
                MenuSysData.Instance.StartCoroutine(MenuSysData.Instance.ShowAchievement());
            }
        }
    }
}
