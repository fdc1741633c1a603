using UnityEngine;

public class PotatoMesherManager : MonoBehaviour
{
    // Set while mashing input is taken: from OnClickBtnTask2 to MesherCompleted.
    public bool isBeginProcess;
}
