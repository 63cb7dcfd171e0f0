/*
 * Plays the canister draw. ShowSpin resets every canister, activates the one matching GSC.DrawType
 * and shows its mesh. Update then counts time and, once the timer passes Max_Time - 1, switches
 * the controller back to GachaSelection and stops. m_canisterObj and m_canisterRender are paired
 * by index, with bronze, silver and gold at 0, 1 and 2. GSC must be set before a draw plays.
 */
using UnityEngine;

public class GachaSpin : MonoBehaviour
{
    public GachaScreenController GSC
    {
        private get;
        set;
    }

    public GameObject[] m_canisterObj;
    public GameObject[] m_canisterRender;

    [SerializeField]
    private float Max_Time = 4;

    private float m_timer;
    /// <summary>
    /// False while a draw plays; Update only advances the timer then, and sets it true when the
    /// state switch fires.
    /// </summary>
    private bool m_isSpin;
    private bool m_isRenderDisable;
    private GameObject m_selected;

    void Start()
    {
    }

    void Update()
    {
        if (m_isSpin == false)
        {
            if (m_timer > Max_Time - 1)
            {
                GSC.SetState(eGachaState.GachaSelection);
                m_timer = 0;
                m_isSpin = true;
            }

            // The branch above zeroes the timer when it fires, so this branch can only trigger
            // while the timer is between 3 and Max_Time - 1, which needs Max_Time above 4.
            if (m_timer > 3 && m_isRenderDisable == false)
            {
                MeshRenderEnabled(m_selected, false);
                m_isRenderDisable = true;
            }

            m_timer += Time.deltaTime;
        }
    }

    public void OnEnter()
    {
        Reset();
        gameObject.SetActive(false);
    }

    public void OnLeave()
    {
        gameObject.SetActive(false);
    }

    public void ShowSpin()
    {
        Reset();
        m_isSpin = false;
        m_timer = 0;

        MasterAudio.PlaySound(
        "mysterydraw",
        1.0f,
        null,
        0f,
        "ufz_sfx_mystery_draw");

        switch (GSC.DrawType)
        {
            case eDrawType.Gold:
                m_canisterObj[2].SetActive(true);
                m_selected = m_canisterRender[2];
                break;
            case eDrawType.Silver:
                m_canisterObj[1].SetActive(true);
                m_selected = m_canisterRender[1];
                break;
            case eDrawType.Bronze:
                m_canisterObj[0].SetActive(true);
                m_selected = m_canisterRender[0];
                break;
        }

        MeshRenderEnabled(m_selected, true);
        gameObject.SetActive(true);
    }

    private void Reset()
    {
        m_timer = 0;
        m_isRenderDisable = false;

        for (int i = 0; i < m_canisterObj.Length; i++)
        {
            m_canisterObj[i].SetActive(false);
            MeshRenderEnabled(m_canisterRender[i], false);
        }

    }

    /// <summary>
    /// Expects a MeshRenderer on the object.
    /// </summary>
    private void MeshRenderEnabled(GameObject _obj, bool _flag)
    {
        MeshRenderer _mesh = _obj.GetComponent<MeshRenderer>();
        _mesh.enabled = _flag;
    }
}
