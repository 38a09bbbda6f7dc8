// Game difficulty chosen in the settings panel's dropdown, in the order of the FAQ config's game_mode texts.
namespace RalviTor.FAQ
{
    public enum GameMode
    {
        Difficult,
        Normal,
        Easy
    }
}
