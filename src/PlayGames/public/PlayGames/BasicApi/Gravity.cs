namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Enumeration of gravities used when deciding where to show popups in game. The values of 
    /// these enums intentionally mirror those of android.view.Gravity.
    /// </summary>
    public enum Gravity
    {
        TOP = 48,
        BOTTOM = 80,
        LEFT = 3,
        RIGHT = 5,
        CENTER_HORIZONTAL = 1,
    };
}
