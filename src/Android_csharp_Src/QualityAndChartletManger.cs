/*
 * Restores display and effect settings from PlayerPrefs in Awake and writes them into DF fields
 * and Unity's QualitySettings; the static Instance points at this component. Each missing key gets
 * a default, and every default except liuhaiToggle's is also saved back. SetChartletQuality is the
 * path that maps a QualityLayer to a Unity quality level and saves it.
 */
using UnityEngine;
using UnityEngine.UI;

public class QualityAndChartletManger : MonoBehaviour
{
    public QualityLayer chartletQuality;
    public static QualityAndChartletManger Instance;
    private void Awake()
    {
        Instance = this;

        if (PlayerPrefs.HasKey("liuhaiToggle"))
        {
            // Only 0 turns the offset off; any other stored value means on. A missing key defaults
            // to on, and that default is not saved.
            if (PlayerPrefs.GetInt("liuhaiToggle") == 0)
            {
                DF.刘海偏移开关 = false;
            }
            else
            {
                DF.刘海偏移开关 = true;
            }
        }
        else
        {
            DF.刘海偏移开关 = true;
        }


        if (PlayerPrefs.HasKey("EnemyNumLevel"))
        {
            // Only 10, 5, 3 and 1 are recognised; any other stored value leaves DF.Eff_小兵数量
            // holding whatever it held before.
            if (PlayerPrefs.GetInt("EnemyNumLevel") == 10)
            {
                DF.Eff_小兵数量 = 10;
            }
            else if (PlayerPrefs.GetInt("EnemyNumLevel") == 5)
            {
                DF.Eff_小兵数量 = 5;
            }
            else if (PlayerPrefs.GetInt("EnemyNumLevel") == 3)
            {
                DF.Eff_小兵数量 = 3;
            }
            else if (PlayerPrefs.GetInt("EnemyNumLevel") == 1)
            {
                DF.Eff_小兵数量 = 1;
            }

        }
        else
        {
            PlayerPrefs.SetInt("EnemyNumLevel", 3);
            DF.Eff_小兵数量 = 3;
        }




        if (PlayerPrefs.HasKey("quality"))
        {
            // The layer is taken from the stored level: 4 or above gives hight, 3 gives center,
            // anything lower gives low. The stored number itself, not the layer's mapped level,
            // then goes to QualitySettings, so a stored 4 gives hight at level 4, where
            // SetChartletQuality(hight) would use 5.
            if (PlayerPrefs.GetInt("quality") >= 4)
            {
                chartletQuality = QualityLayer.hight;
            }
            else if (PlayerPrefs.GetInt("quality") == 3)
            {
                chartletQuality = QualityLayer.center;
            }
            else
            {
                chartletQuality = QualityLayer.low;
            }
            QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("quality"));
        }
        else
        {
            // With no saved value the low path runs, which applies level 2 and saves it, so later
            // launches take the branch above.
            SetChartletQuality(QualityLayer.low);
        }


        if (PlayerPrefs.HasKey("detail_clooud"))//弓箭 三重弓 特效
        {
            if (PlayerPrefs.GetInt("detail_clooud") == 1)
            {
                DF.Eff_弓箭高渲染 = true;
            }
            else
            {
                DF.Eff_弓箭高渲染 = false;
            }
        }
        else
        {
            DF.Eff_弓箭高渲染 = true;
            PlayerPrefs.SetInt("detail_clooud", 1);
        }


        if (PlayerPrefs.HasKey("detail_shawon"))//模型高显 顿悟 t3特效
        {
            if (PlayerPrefs.GetInt("detail_shawon") == 1)
            {
                DF.Eff_模型高显 = true;
            }
            else
            {
                DF.Eff_模型高显 = false;
            }
        }
        else
        {
            DF.Eff_模型高显 = true;
            PlayerPrefs.SetInt("detail_shawon", 1);
        }

        if (PlayerPrefs.HasKey("detail_hurtanimation"))//飙血特效 鲜血溅射效果
        {
            if (PlayerPrefs.GetInt("detail_hurtanimation") == 1)
            {
                DF.Eff_飙血特效 = true;
            }
            else
            {
                DF.Eff_飙血特效 = false;
            }
        }
        else
        {
            DF.Eff_飙血特效 = true;
            PlayerPrefs.SetInt("detail_hurtanimation", 1);
        }

        // Unlike the other effect switches, damage text defaults to off and saves 0.
        if (PlayerPrefs.HasKey("detail_harmWord"))
        {
            if (PlayerPrefs.GetInt("detail_harmWord") == 1)
            {
                DF.Eff_伤害文字_阀 = true;
            }
            else
            {
                DF.Eff_伤害文字_阀 = false;
            }
        }
        else
        {
            DF.Eff_伤害文字_阀 = false;
            PlayerPrefs.SetInt("detail_harmWord", 0);
        }


        if (PlayerPrefs.HasKey("modleHD"))
        {
            if (PlayerPrefs.GetInt("modleHD") == 1)
            {
                DF.Eff_小兵高显 = true;
            }
            else
            {
                DF.Eff_小兵高显 = false;
            }
        }
        else
        {
            DF.Eff_小兵高显 = true;
            PlayerPrefs.SetInt("modleHD", 1);
        }

    }






    /// <summary>
    /// Maps low, center and hight to quality levels 2, 3 and 5, then applies and saves that number
    /// under "quality" so Awake restores the same layer on the next launch.
    /// </summary>
    public void SetChartletQuality(QualityLayer level)
    {

        switch (level)
        {
            case QualityLayer.low:
                chartletQuality = QualityLayer.low;
                QualitySettings.SetQualityLevel(2);
                PlayerPrefs.SetInt("quality", 2);
                break;
            case QualityLayer.center:
                chartletQuality = QualityLayer.center;
                QualitySettings.SetQualityLevel(3);
                PlayerPrefs.SetInt("quality", 3);
                break;

            case QualityLayer.hight:
                chartletQuality = QualityLayer.hight;
                QualitySettings.SetQualityLevel(5);
                PlayerPrefs.SetInt("quality", 5);
                break;
        }

    }
}
