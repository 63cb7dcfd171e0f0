// Stands in for the fighting engine: one input of a controller, the engine button it presses and its name.
namespace Custom.UFE
{
    public class InputReferences
    {
        public ButtonPress engineRelatedButton;
        public string inputButtonName;

        public InputReferences(ButtonPress a_button, string a_name)
        {
            engineRelatedButton = a_button;
            inputButtonName = a_name;
        }
    }
}
