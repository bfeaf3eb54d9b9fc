/*
 * Drives one cell of the big wheel. It has a bet button that moves points from the shared pool in
 * ScrBigZhuanPan into this cell's 当前住数, and a highlight frame. 开关自己的选中 lights the frame,
 * optionally with a sound. Update then counts 亮起剩余时间 down and lowers the alpha by 渐隐速度 per second
 * until it hides the frame. A time of 999 or more keeps the frame lit until it is switched off.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ChatApp.CilentCore
{
    /**
     * 大转盘 的一个格子
     * type = 1 转盘上的格子, 其它 = 压注的格子
     * */
    public class ScrTu : MonoBehaviour {
        public Button JiazhuBtn;
        public Text textID;
        public Image TuImage;
        public int type;
        public GameObject jiaZhiObj;
        public Text jiaZhiText;
        public GameObject 购买的Obj_;
        public Text 购买数量Text;
        //选中时亮起的框
        public Image 选中Image;
        //压注格子的序号 0~10
        public int 压住时的ID;
        //本局压了几注
        public int 当前住数;
        //上一局压了几注
        public int 记忆住数;
        //true 时亮起后不会消失
        public bool 强制不消失选中阀;
        //true 时开始渐隐
        public bool 渐隐阀;
        //每秒减少的透明度
        public float 渐隐速度 = 1f;

        private float 亮起剩余时间;

        void Start() {
            JiazhuBtn.onClick.AddListener(() => {
                // The bet per click is ScrBigZhuanPan.Instance.倍增倍数, read at click time.
                家住(ScrBigZhuanPan.Instance.倍增倍数);
            });
            选中Image.gameObject.SetActive(false);
        }

        //加注 从总分池中扣除
        public void 家住(int c注数) {
            // The pool is checked before it is changed, so a failed check leaves both the pool and
            // 当前住数 untouched.
            if (!ScrBigZhuanPan.Instance.总分池Bool(-c注数)) {
                return;
            }
            ScrBigZhuanPan.Instance.总分池操作(-c注数);
            当前住数 += c注数;
            购买数量Text.text = 当前住数 + "";
            AudioManager.Instance.PlayAudioEffect("背包_点中道具声音");
        }

        /// <summary>
        /// 亮起/关闭自己
        /// </summary>
        /// <param name="c开关">亮起</param>
        /// <param name="c亮起的时间">秒, 999 表示一直亮着</param>
        /// <param name="c播放音乐的Id">-1 不播放</param>
        /// <param name="c类型">1 亮转盘 2 亮压的</param>
        public void 开关自己的选中(bool c开关, float c亮起的时间, int c播放音乐的Id, int c类型) {
            选中Image.gameObject.SetActive(c开关);
            // Alpha is set back to 1 here, which also restores a frame that had partly faded.
            选中Image.color = c类型 == 1 ? new Color(1f, 0.9f, 0.2f, 1f) : new Color(1f, 0.3f, 0.3f, 1f);
            亮起剩余时间 = c亮起的时间;
            强制不消失选中阀 = c亮起的时间 >= 999;
            渐隐阀 = false;
            if (c播放音乐的Id >= 0) {
                // An AudioSource is added on first use and reused afterwards.
                AudioSource audios = gameObject.GetComponent<AudioSource>();
                if (audios == null) {
                    audios = gameObject.AddComponent<AudioSource>();
                }
                // Example: id 3 loads Audio/gangqin/3__1.
                audios.clip = (AudioClip)Resources.Load("Audio/gangqin/" + c播放音乐的Id + "__1", typeof(AudioClip));
                audios.Play();
            }
        }

        void Update() {
            if (!选中Image.gameObject.activeSelf || 强制不消失选中阀) {
                return;
            }
            if (!渐隐阀) {
                亮起剩余时间 -= Time.deltaTime;
                // Once time runs out, the next Update starts the fade. Example: 0.5 s lit at speed
                // 1 is hidden about 1.5 s after lighting.
                渐隐阀 = 亮起剩余时间 <= 0;
                return;
            }
            Color c = 选中Image.color;
            c.a -= 渐隐速度 * Time.deltaTime;
            选中Image.color = c;
            if (c.a <= 0) {
                渐隐阀 = false;
                选中Image.gameObject.SetActive(false);
            }
        }
    }
}
