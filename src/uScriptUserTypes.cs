    /*
     * Defines an empty non-component class with only a public parameterless constructor.
     */
    using UnityEngine;

public class uScriptUserTypes {

    public uScriptUserTypes() {
    }
}
