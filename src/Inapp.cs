/// <summary>
/// One in-app product of Config.listInapp.
/// </summary>
public class Inapp
{
    public string id;
    public string price;
    public int gold;
    public string title;
    public string description;
    public int type;

    /// <summary>
    /// Each argument is copied into the field of the same name; price stays text while gold is a
    /// number.
    /// </summary>
    public Inapp(string id, string price, int gold, string title, string description, int type)
    {
        this.id = id;
        this.price = price;
        this.gold = gold;
        this.title = title;
        this.description = description;
        this.type = type;
    }
}
