/*
 * Slides one UI panel out and another in along the x axis, and shows or hides each child panel's
 * companion objects along with it. Start records Main's position as the resting spot and hides
 * every child, so it must run before Goto or Goback. Goto or Goback parks the target one
 * TransSize.x to the right or left of that spot. Each FixedUpdate then shifts the current and
 * target panels toward it until the target crosses it; the old panel is then hidden and the target
 * snaps into place.
 */
using UnityEngine;
using System;

namespace Assets.scrips.Tools
{
    public class UItree : MonoBehaviour
    {
        public GameObject Main;
        public GameObject[] Childens;
        /// <summary>
        /// Indexed in step with Childens, so whenever it is set it needs at least as many entries
        /// as Childens.
        /// </summary>
        public Childenhideobj[] ChildenHide;
        public Vector2 TransSize;
        /// <summary>
        /// Fraction of TransSize.x moved per physics step; with TransSize.x 400 and LoadSpeed 0.25
        /// each step moves 100.
        /// </summary>
        public float LoadSpeed;

        static bool Init;
        Vector3 MainPos;



        /// <summary>
        /// 比较两个坐标，以x为轴
        /// </summary>
        /// <returns>当a与b近xin时，返回true；否则返回false</returns>
        private bool Poslikes(Vector3 a, Vector3 b, float Xin)
        {
            if (Mathf.Abs((a - b).x) < Xin)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Picks the slide direction: false moves both panels left, true moves them right.
        /// </summary>
        bool Back;
        GameObject NowObj;
        GameObject NextObj;
        /// <summary>
        /// 切换开始判定
        /// </summary>
        bool BeginLoading;
        public void FixedUpdate()
        {
            if(NextObj!=null&&NowObj!=NextObj)
            {
                BeginLoading = true;
                if (!Back)
                {
                    NowObj.transform.position -= new Vector3(LoadSpeed * TransSize.x, 0, 0);
                    NextObj.transform.position -= new Vector3(LoadSpeed * TransSize.x, 0, 0);
                    // The test is strictly less than. A target starting 400 right of MainPos at
                    // 100 per step sits at 300, 200, 100, 0 and then -100, so the swap happens on
                    // the fifth step.
                    if (NextObj.transform.position.x < MainPos.x)
                    {
                        NowObj.SetActive(false);
                        NowObj = NextObj;
                        // Snapping to MainPos removes the overshoot of up to one step.
                        NowObj.transform.position = MainPos;
                        NextObj = null;
                        BeginLoading = false;
                    }
                }
                else
                {
                    NowObj.transform.position +=new Vector3(LoadSpeed * TransSize.x, 0, 0);
                    NextObj.transform.position += new Vector3(LoadSpeed * TransSize.x, 0, 0);
                    if(NextObj.transform.position.x>MainPos.x)
                    {
                        NowObj.SetActive(false);
                        NowObj = NextObj;
                        NowObj.transform.position = MainPos;
                        NextObj = null;
                        BeginLoading = false;
                    }
                }
            }
            // Each physics step copies every child's own active flag to its companions, so they
            // follow panels switched by a slide or by other code.
            if (ChildenHide!=null)
            {
                for (int i = 0; i < Childens.Length; i++)
                {
                    if (ChildenHide[i].hides!=null)
                    {
                        for(int j = 0; j < ChildenHide[i].hides.Length;j++)
                        {
                            ChildenHide[i].hides[j].SetActive(Childens[i].activeSelf);
                        }
                    }
                }
            }
        }
        // Use this for initialization
        void Start()
        {

            Init = true;
            MainPos = Main.transform.position;
            Main.SetActive(true);
            NowObj = Main;
            for (int i = 0; i < Childens.Length; i++)
            {
                Childens[i].SetActive(false);
                if(ChildenHide != null)
                    if (ChildenHide[i].hides != null)
                    {
                        for (int j = 0; j < ChildenHide[i].hides.Length; j++)
                        {
                            ChildenHide[i].hides[j].SetActive(false);
                        }
                    }
            }

        }

        public void Goto(GameObject ether)
        {
            // Ignores the request while a slide is running, so the moving pair cannot be replaced
            // halfway.
            if (BeginLoading)
                return;

            Back = false;
            NextObj = ether;
            NextObj.SetActive(true);
            NextObj.transform.position = MainPos + new Vector3(TransSize.x, 0, 0);
        }

        public void Goback(GameObject ether)
        {
            if (BeginLoading) return;

            Back = true;
            NextObj = ether;
            NextObj.SetActive(true);
            NextObj.transform.position = MainPos - new Vector3(TransSize.x, 0, 0);
        }
    }

    [Serializable]
    public struct Childenhideobj
    {
        public GameObject[] hides;
    }
}
