/*
 * Spawns one-shot effects for the Peng, Gang, Hu and Zimo operations. Each effect prefab is loaded
 * by type, parented under "operpanel" in the root panel's PanelTip at the given x and y with z
 * -10, and removed two seconds later by a HelperTimer callback. Nothing is spawned when
 * GameMain.IsEffect is false. Separately, a CommonAnimation component on an object removes its own
 * UISpriteAnimation once it stops playing, then destroys that object about 0.1 seconds later.
 */
using UnityEngine;
using Eldeto.Game.MaJiang.Base;
using RenbeRio.Helper;

    public class CommonAnimation : MonoBehaviour
    {
        
        /// <summary>
        /// Byte-backed values 0 to 3.
        /// </summary>
        public enum AniType:byte
        {
            Peng = 0,
            Gang,
            Hu,
            Zimo
        };

        /// <summary>
        /// Seconds counted since the sprite animation was found stopped; it only grows once
        /// startTimer is set.
        /// </summary>
        private float diceTime;
        private bool startTimer;

        void Start()
        {
            
        }
        void Update()
        {
            // Looked up every frame. After the component is removed it returns null, so from then
            // on only the timer branch runs.
            UISpriteAnimation op = GetComponent<UISpriteAnimation>();
            if (op!=null && op.isPlaying == false)
            {
                Destroy(op);
                UISprite s = GetComponent<UISprite>();
                startTimer = true;
            }
            if (startTimer == true && this!=null)
            {
                diceTime += Time.deltaTime;
                // With frame times of about 0.033 seconds, the object is destroyed on roughly the
                // fourth frame after the animation ends.
                if (diceTime >= 0.1)
                {
                    Destroy(gameObject);
                }
            }
        }

        /// <summary>
        /// AniType指定动画类型
        /// int[2]包含xy坐标
        /// </summary>
        public static void showOperAnimation(AniType aniType, int[] point)
        {
            if (!GameMain.IsEffect)
            {
                return;
            }

            GameRootPanel gp = GameObject.Find("PanelRoot").GetComponent<GameRootPanel>();

            switch (aniType)
            {
                case AniType.Peng:
                    {

                        GameObject obj1 = Resources.Load("Atlases/Ani/Oper/pa/fx_peng") as GameObject;
                        GameObject kk1 = GameObject.Instantiate(obj1, Vector3.zero, Quaternion.identity) as GameObject;

                        kk1.name = string.Format("fx_peng");
                        kk1.transform.parent = gp.PanelTip.Find("operpanel")
                            .transform;
                        // Moves the new effect to the end of operpanel's children.
                        kk1.transform.SetAsLastSibling();
                        kk1.transform.localScale = new Vector3(1,1,1);

                        kk1.transform.localPosition = new Vector3(point[0], point[1], -10);

                        DelayDelAni(kk1);
                        break;
                    }
                case AniType.Gang:
                    {
                        GameObject obj1 = Resources.Load("Atlases/Ani/Oper/pa/fx_gang") as GameObject;
                        GameObject kk1 = GameObject.Instantiate(obj1, Vector3.zero, Quaternion.identity) as GameObject;

                        kk1.name = string.Format("fx_gang");
                        kk1.transform.parent = gp.PanelTip.Find("operpanel")
                            .transform;
                        kk1.transform.SetAsLastSibling();
                        kk1.transform.localScale = new Vector3(1, 1, 1);

                        kk1.transform.localPosition = new Vector3(point[0], point[1], -10);
                        DelayDelAni(kk1);
                        break;
                    }
                case AniType.Hu:
                    {
                        GameObject obj1 = Resources.Load("Atlases/Ani/Oper/pa/fx_hu") as GameObject;
                        GameObject kk1 = GameObject.Instantiate(obj1, Vector3.zero, Quaternion.identity) as GameObject;

                    

                        kk1.name = string.Format("fx_hu");
                        kk1.transform.parent = gp.PanelTip.Find("operpanel")
                            .transform;
                        kk1.transform.SetAsLastSibling();
                        kk1.transform.localScale = new Vector3(1, 1, 1);

                        kk1.transform.localPosition = new Vector3(point[0], point[1], -10);

                        DelayDelAni(kk1);
                        break;
                    }
                case AniType.Zimo:
                    {
                        GameObject obj1 = Resources.Load("Atlases/Ani/Oper/pa/fx_zimo") as GameObject;
                        GameObject kk1 = GameObject.Instantiate(obj1, Vector3.zero, Quaternion.identity) as GameObject;

                        kk1.name = string.Format("fx_zimo");
                        kk1.transform.parent = gp.PanelTip.Find("operpanel")
                            .transform;
                        kk1.transform.SetAsLastSibling();
                        kk1.transform.localScale = new Vector3(1, 1, 1);

                        kk1.transform.localPosition = new Vector3(point[0], point[1], -10);
                        DelayDelAni(kk1);

                        break;
                    }
            }
        }
        
        /// <summary>
        /// The null check covers an effect already destroyed by other code within the two seconds,
        /// because Unity's equality treats a destroyed object as null.
        /// </summary>
        private static void DelayDelAni(GameObject instanc)
        {
            HelperTimer.Wait(2.0f, delegate()
            {
                if (instanc != null)
                {
                    GameObject.Destroy(instanc);
                }
                   
            }, "DeleteAni");
        }

        /// <summary>
        /// Returns an empty string for any value outside the four declared cases.
        /// </summary>
        private static string getPrefabName(AniType aniType)
        {
            switch (aniType)
            {
                case AniType.Peng:
                    return "PengAni";
                case AniType.Gang:
                    return "GangAni";
                case AniType.Hu:
                    return "HuAni";
                case AniType.Zimo:
                    return "ZimoAni";
                default:
                    return string.Empty;
            }
        }


    }
