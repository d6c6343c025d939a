/// <summary>
/// Difficulty choices, kept in the game state as ints: Easy 0, Normal 1, Hard 2.
/// </summary>
public enum DifficultyLevel
{
    Easy,
    Normal,
    Hard
}
