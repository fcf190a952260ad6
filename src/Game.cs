/// <summary>
/// The open session; model is the record of the figure loaded in it.
/// </summary>
public class Game {
    public static Game current;
    public Model model = new Model();

    public class Model {
        public int number_of_bones;
    }
}
