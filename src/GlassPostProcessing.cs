/*
 * Full-screen image effect that draws a glass and droplet distortion. Each frame it downsamples
 * the source, optionally blurs it in two passes, and then runs a final distortion pass that reads
 * the source along with textures and animated parameters. Droplet bump strength rises and falls in
 * a cycle driven by a timer whose speed comes from a randomly chosen curve. When a cycle ends, new
 * random offsets are drawn and scaled by the pan delta given to PanPostProcess. The component
 * disables itself if no material exists or the quality level is below medium.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GlassPostProcessing : MonoBehaviour
{
    /// <summary>
    /// Set only when CheckShaderAndCreateMaterial builds a material. CheckResources returns this
    /// flag, so a material assigned some other way still makes it report false.
    /// </summary>
    private bool m_bMatCreated = false;

    /// <summary>
    /// Shader pass indices selected by Graphics.Blit.
    /// </summary>
    private const int m_iPostPass_Downsample = 0;
    private const int m_iPostPass_HorzBlur = 1;
    private const int m_iPostPass_VertBlur = 2;
    private const int m_iPostPass_GlassDistort = 3;

    /// <summary>
    /// Ranges for the random offsets drawn at each cycle reset.
    /// </summary>
    private const float m_fMinOffset0Val = -20.0f;
    private const float m_fMaxOffset0Val = -5.0f;

    private const float m_fMinOffset1Val = -36.0f;
    private const float m_fMaxOffset1Val = -25.0f;

    /// <summary>
    /// Once the timer passes 1.5 the bump strength falls. Past 2.0, and once strength has reached
    /// zero, the cycle resets. Strength changes by 0.25 per second, so a full ramp from 0 to 1
    /// takes 4 seconds.
    /// </summary>
    private const float m_fTimeLimitToReset = 2.0f;
    private const float m_fTimeLimitToStartDec = 1.5f;
    private const float m_fBumpIncrMultiplier = 0.25f;
    public bool UseBlur = false;

    #region Resources

    public Shader fastDOFShader;

    [HideInInspector]
    public Material fastDOFMat=null;

    public Texture2D WaterDropletNormal;

    public Texture2D GlassDistortBase;

    public Texture2D WaterMaskTexture;

    public Texture2D League2NormalMap;

    public Texture DropletMask;
    #endregion

    #region Adjustable Properties
    [Range(0.1f, 2.0f)]
    public float BlurSize = 0.623f;

    public Vector2 WaterDropletNormal1Tiling = Vector2.one;
    public Vector2 WaterDropletNormal2Tiling = Vector2.one;
    public Vector2 GlassDistortBaseTiling = Vector2.one;
    public float BumpAmtDroplet = 0.1f;
    public float BumpAmtBase = 0.25f;
    public int DownscaleFactor = 5;
    public float fPanMultiplier = 2.4f;
    #endregion

    #region InternalVariables
    float Offset0 = -5.0f;
    float Offset1 = -30.0f;
    private Vector4 tempVector = Vector4.zero;
    /// <summary>
    /// Sizes of the temporary textures. They are updated only in very high quality mode and
    /// otherwise stay at 128x128.
    /// </summary>
    private int iScreenWidth = 128;
    private int iScreenHeight = 128;
    private float currTime = 0.0f;
    private float bumpMultiplier = 0.0f;
    private float bumpMultiplier1 = 1.0f;
    private float currTime1 = -1.0f;

    public AnimationCurve[] TimeCurves;

    private int iSelectedCurveIdx = 0;

    private float fDeltaMove = 0.0f;
    #endregion



    #region Private Methods

    /// <summary>
    /// Builds a new material when none exists or it uses a different shader. DontSave keeps it out
    /// of saved scenes.
    /// </summary>
    private void CheckShaderAndCreateMaterial(ref Shader a_iDOFShader, ref Material a_iDOFMat)
    {
        if (a_iDOFShader != null)
        {
            if (a_iDOFMat == null || a_iDOFMat.shader != a_iDOFShader)
            {
                a_iDOFMat = new Material(a_iDOFShader);

                if (a_iDOFMat != null)
                {
                    a_iDOFMat.hideFlags = HideFlags.DontSave;
                    m_bMatCreated = true;
                }
            }
        }
    }

    /// <summary>
    /// This is retried every frame until a material exists. A null shader keeps it returning false.
    /// </summary>
    private bool CheckResources()
    {
        if (!m_bMatCreated && fastDOFMat == null)
        {
            CheckShaderAndCreateMaterial(ref fastDOFShader, ref fastDOFMat);
            Shader.DisableKeyword("WITH_EYE_ADAPTATION");
        }
        return m_bMatCreated;
    }
    #endregion

    void Awake()
    {
        ResolutionManager.SetLowResolution();
        Shader.SetGlobalFloat("_SceneSaturation", 1.0f);

        Application.targetFrameRate = 60;
    }

    public void PanPostProcess(float a_fDelta)
    {
        fDeltaMove = a_fDelta;
    }

    #region Render Image Function

    protected void OnRenderImage(RenderTexture a_Src, RenderTexture a_Dest)
    {
        if (!CheckResources() || QualityLevel.m_iQualityLevel < (int)EQualityLevel.PP_LEVEL_MED)
        {
            enabled = false;
            return;
        }

        bool l_bUseVeryHighQualitySetting = QualityLevel.m_bVeryHighQuality;

        if (l_bUseVeryHighQualitySetting)
        {
            // Integer division: a 1920x1080 screen with factor 5 gives 384x216. A factor of 0
            // throws.
            iScreenWidth = Screen.width / DownscaleFactor;
            iScreenHeight = Screen.height / DownscaleFactor;
        }
        fastDOFMat.SetVector("_Parameter", tempVector);

        //downsampling
        RenderTexture l_iLayerOne = RenderTexture.GetTemporary(iScreenWidth, iScreenHeight);

        fastDOFMat.SetTexture("_MainTex", a_Src);

        Graphics.Blit(a_Src, l_iLayerOne, fastDOFMat, m_iPostPass_Downsample);

        //blurring
        RenderTexture l_iBloomTexture = RenderTexture.GetTemporary(iScreenWidth, iScreenHeight);



        // The blur runs vertical and then horizontal passes through an extra temporary texture,
        // which is released right away.
        if (UseBlur)
        {
            fastDOFMat.SetFloat("_BlurSize", BlurSize);
            fastDOFMat.SetTexture("_MainTex", l_iLayerOne);
            RenderTexture l_iLayerTwo = RenderTexture.GetTemporary(iScreenWidth, iScreenHeight);
            Graphics.Blit(l_iLayerOne, l_iLayerTwo, fastDOFMat, m_iPostPass_VertBlur);


            fastDOFMat.SetVector("_Parameter", tempVector);
            fastDOFMat.SetTexture("_MainTex", l_iLayerTwo);
            Graphics.Blit(l_iLayerTwo, l_iBloomTexture, fastDOFMat, m_iPostPass_HorzBlur);

            RenderTexture.ReleaseTemporary(l_iLayerTwo);
        }

        // The final pass gets the blurred image when blur is on, otherwise the plain downsample.
        fastDOFMat.SetTexture("_Bloom", UseBlur ? l_iBloomTexture : l_iLayerOne);
        fastDOFMat.SetTexture("_WaterDropletNormal1", WaterDropletNormal);
        fastDOFMat.SetTexture("_GlassDistortBase", GlassDistortBase);
        fastDOFMat.SetTexture("_WaterMaskTexture", WaterMaskTexture);
        

        currTime1 = Mathf.Max(0.0f, currTime1);

        // Cycle: up to 1.5, strength rises and is capped at 1. After that it falls toward 0. A
        // reset sets the timer back to 0, which starts the next rise.
        if (currTime > m_fTimeLimitToStartDec)
        {
            if (currTime > m_fTimeLimitToReset)
            {
                if (bumpMultiplier <= 0.0f)
                {
                    currTime = 0.0f;
                    // With fDeltaMove 0.5 and fPanMultiplier 2.4 the factor is 2.2, so Offset0
                    // falls in -44 to -11.
                    Offset0 = Random.Range(m_fMinOffset0Val, m_fMaxOffset0Val) * (1.0f + fDeltaMove* fPanMultiplier);
                    Offset1 = Random.Range(m_fMinOffset1Val, m_fMaxOffset1Val) * (1.0f + fDeltaMove * fPanMultiplier);
                    // The integer Random.Range excludes its upper bound. An empty TimeCurves
                    // yields 0, which EvaluateTimeBasedOnCurve skips, so the timer never advances.
                    iSelectedCurveIdx = Random.Range(0, TimeCurves.Length);
                }
            }

            { bumpMultiplier1 -= Time.deltaTime * m_fBumpIncrMultiplier;
            }
            // bumpMultiplier is clamped at 0, unlike bumpMultiplier1 above, which keeps falling
            // until the rising branch copies bumpMultiplier back into it.
            bumpMultiplier -= Time.deltaTime * m_fBumpIncrMultiplier;
            bumpMultiplier = Mathf.Max(0.0f, bumpMultiplier);

            fastDOFMat.SetFloat("_BumpAmtBase", BumpAmtBase);
            fastDOFMat.SetFloat("_BumpAmtDroplet", BumpAmtDroplet*bumpMultiplier);
        }
        else
        {
            bumpMultiplier += Time.deltaTime * m_fBumpIncrMultiplier;
            bumpMultiplier = Mathf.Min(bumpMultiplier, 1.0f);

            bumpMultiplier1 =bumpMultiplier;

            fastDOFMat.SetFloat("_BumpAmtBase", BumpAmtBase); 
            fastDOFMat.SetFloat("_BumpAmtDroplet", BumpAmtDroplet*bumpMultiplier);
        }

        EvaluateTimeBasedOnCurve(iSelectedCurveIdx);

        fastDOFMat.SetFloat("_Offset0", Offset0);
        fastDOFMat.SetFloat("_Offset1", Offset1);
        fastDOFMat.SetFloat("_BumpMultiplierBase", bumpMultiplier1);
        fastDOFMat.SetFloat("_DistortOffset", fDeltaMove * fPanMultiplier);
        fastDOFMat.SetFloat("_ScreenResolX", Screen.width) ;
        fastDOFMat.SetVector("_DropletNormal1_Tiling", WaterDropletNormal1Tiling);
        fastDOFMat.SetVector("_DropletNormal2_Tiling", WaterDropletNormal2Tiling);
        fastDOFMat.SetVector("_GlassDistortBase_Tiling", GlassDistortBaseTiling);
        fastDOFMat.SetTexture("_League2NormalMap", League2NormalMap);
        fastDOFMat.SetTexture("_DropletMask", DropletMask);
        // The final pass reads the full-resolution source; the downsampled result arrives through
        // _Bloom.
        Graphics.Blit(a_Src, a_Dest, fastDOFMat, m_iPostPass_GlassDistort);

        RenderTexture.ReleaseTemporary(l_iBloomTexture);
        RenderTexture.ReleaseTemporary(l_iLayerOne);
    }
    #endregion

    /// <summary>
    /// The timer advances by deltaTime times the curve value times 0.15. At a curve value of 1 that
    /// is 0.15 per second, so reaching 1.5 takes 10 seconds.
    /// </summary>
    void EvaluateTimeBasedOnCurve(int a_idxCurve)
    {
        if (a_idxCurve < TimeCurves.Length)
        {
            float l_fTimeInc = TimeCurves[a_idxCurve].Evaluate(currTime);
            currTime += Time.deltaTime* l_fTimeInc * 0.15f;

            fastDOFMat.SetFloat("_ActualTime",  currTime);
        }
    }
}
