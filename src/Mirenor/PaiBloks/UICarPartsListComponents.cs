/*
 * Holds the scene references that UICarPartsList reads. BtnClick is the close button, BackWhite is
 * the sliding panel whose Back child serves as the mask, and Points is the parent for the page
 * dots. Clear drops all three references.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mirenor.PaiBloks
{

    public class UICarPartsListComponents : MonoBehaviour    
        {
            
            //------------Button-Start
            [SerializeField]
            public Button BtnClick;
            //------------Button-Over


            //------------Image-Start
            [SerializeField]
            public Image BackWhite;
            //------------Image-Over

            //------------Transform-Start
            [SerializeField]
            public Transform Points;
            //------------Transform-Over
            
            public void Clear()
            {
                BtnClick = null;
                BackWhite = null;
                Points = null;
            }
        }
    }
