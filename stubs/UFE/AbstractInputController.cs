// Stands in for the fighting engine: the base of an input controller. The game's controllers (the
// player's gestures, the AI) press the engine's buttons through it; each input has a name by which it
// can be switched off and on.
using System.Collections.Generic;
using UnityEngine;

namespace Custom.UFE
{
    public abstract class AbstractInputController : MonoBehaviour
    {
        /// <summary>The fighter the inputs drive, set by the engine when the round starts.</summary>
        public ControlsScript MyControls;

        protected InputReferences[] inputReferences = new InputReferences[0];

        bool m_allInputsEnabled = true;
        HashSet<string> m_enabledInputs = new HashSet<string>();

        /// <summary>Switches every input on or off; single inputs can then be switched on again.</summary>
        public void EnableDisableAllInputs(bool a_enable)
        {
            m_allInputsEnabled = a_enable;
            m_enabledInputs.Clear();
        }

        /// <summary>Switches on the input of this name.</summary>
        public void EnableInput(string a_inputName)
        {
            m_enabledInputs.Add(a_inputName);
        }

        /// <summary>The input that presses a_button.</summary>
        public InputReferences GetInput(ButtonPress a_button)
        {
            foreach (InputReferences l_input in inputReferences)
            {
                if (l_input.engineRelatedButton == a_button)
                {
                    return l_input;
                }
            }
            return null;
        }

        /// <summary>Presses the engine button of an input, when the input is on and the round runs.</summary>
        protected void Press(ButtonPress a_button)
        {
            if (MyControls != null && IsEnabled(a_button))
            {
                MyControls.OnButtonPressed(a_button);
            }
        }

        /// <summary>Lets go of a held engine button (block, walk).</summary>
        protected void Release(ButtonPress a_button)
        {
            if (MyControls != null)
            {
                MyControls.OnButtonReleased(a_button);
            }
        }

        bool IsEnabled(ButtonPress a_button)
        {
            InputReferences l_input = GetInput(a_button);
            return m_allInputsEnabled || l_input == null || m_enabledInputs.Contains(l_input.inputButtonName);
        }
    }
}
