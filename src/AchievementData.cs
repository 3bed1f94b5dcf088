/// <summary>
/// The achievement list. Each completed achievement adds one to the score multiplier.
/// </summary>
public static class AchievementData
{
    private const int AchievementCount = 31;

    public static Achievement[] Achievements;

    /// <summary>
    /// Builds the achievements and reads each one's saved progress. Only the ones this code
    /// completes are named; the rest are numbered placeholders.
    /// </summary>
    public static void LoadAchievements()
    {
        Achievements = new Achievement[AchievementCount];
        for (int i = 0; i < AchievementCount; i++)
        {
            Achievements[i] = new Achievement(i, "Achievement " + (i + 1), "Coming soon", 1);
        }

        Name(14, "Window Shopper", "Buy every upgrade once");
        Name(25, "Fully Loaded", "Max out every upgrade");
        Name(26, "New Look", "Unlock a gran outfit");
        Name(29, "Wardrobe", "Unlock two gran outfits");
        Name(30, "Fashionista", "Unlock four gran outfits");
    }

    private static void Name(int index, string title, string description)
    {
        Achievements[index].Title = title;
        Achievements[index].Description = description;
    }
}
