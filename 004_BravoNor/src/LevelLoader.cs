namespace BravoNor
{
    /// <summary>
    /// Loads scenes additively and unloads the ones it loaded.
    /// </summary>
    public interface LevelLoader
    {
	void LoadLevelAdditiveAsync(string levelName);

	void LoadLevelAdditiveAsync(LevelRequest request);

	void UnloadAllLevels();
    }
}
