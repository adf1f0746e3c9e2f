/// <summary>
/// One T for the whole game, made on first use.
/// </summary>
public class SingletonClass<T> where T : class, new()
{
    static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new T();
            }
            return instance;
        }
    }
}
