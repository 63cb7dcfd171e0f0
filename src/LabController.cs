/*
 * Thin lab entry point: it forwards the top bar and menu controllers into the
 * LabManagerController, builds the lab manager and its state machine, and hides the 3D player
 * view.
 */
using UnityEngine;
using SecureData;

public class LabController : UIControllerBase
{
    public MenuTopBarController TopBarController
    {
        // Write-only pass-through. The value is stored on the manager controller, not on this
        // object.
        set { m_labManagerController.TopBarController = value; }
    }

    public LabManagerController LabManagerController
    {
        get { return m_labManagerController; }
    }

    public MainMenuUIController MenuUIController
    {
        set { m_labManagerController.MenuUIController = value; }
    }

    [SerializeField] public LabManagerController m_labManagerController;
    [SerializeField] private Player3DController m_player3dController;
    [SerializeField] private GameObject m_uiRoot3d;

    public void Reset()
    {
        // Looks up the scene object named "LabStore". The lookup fails if no such object exists or
        // it lacks a LabManagerController.
        m_labManagerController = GameObject.Find("LabStore").GetComponent<LabManagerController>();
    }

    #region MONO_FUNCTIONS

    private void Start()
    {
    }

    private void Update()
    {

    }

    private void OnDestroy()
    {

    }

    #endregion

    #region PUBLIC_FUNCTIONS

    public void CreateLabStateMachine()
    {
        // The manager is created before the state machine is built.
        this.m_labManagerController.CreateManager();
        this.m_labManagerController.CreateLabStateMachine();
    }

    public void Deactivate3DObject()
    {
        m_player3dController.gameObject.SetActive(false);
        m_uiRoot3d.SetActive(false);

        // The weapon is optional, so it is hidden only when the player controller has one.
        if (m_player3dController.Weapon != null)
        {
            m_player3dController.Weapon.SetActive(false);
        }
    }

    #endregion

}
