using UnityEngine;

public partial class ItemMenu {

    /// <summary>
    /// Rebinds one control. Return on the selected item starts the wait; the next key pressed
    /// becomes the value, named as KeyCode names it, and the options are saved on the next call,
    /// once the caller has stored it. Otherwise the value comes back unchanged.
    /// </summary>
    string SetaControle(string tecla) {
        if (changerok) {
            changerok = false;
            Main._ListGat._Options.Save_Options();
        }
        if (ChangeState) {
            // "press new key" blinks: shown while TmpPresskey is 0.5 or less, reset every second.
            TmpPresskey -= Main._TimeGame[0];
            if (TmpPresskey <= 0) {
                TmpPresskey = 1;
            }
            foreach (KeyCode k in System.Enum.GetValues(typeof(KeyCode))) {
                if (Input.GetKeyDown(k)) {
                    ChangeState = false;
                    changerok = true;
                    return k.ToString();
                }
            }
        } else if (_Ger.ItemSelelcionado() == IDt && Input.GetKeyDown(KeyCode.Return)) {
            ChangeState = true;
            TmpPresskey = 1;
        }
        return tecla;
    }
}
