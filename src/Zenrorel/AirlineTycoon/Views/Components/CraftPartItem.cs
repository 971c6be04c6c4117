/*
 * Shows one part slot in one of two forms. One is the owned quantity over the needed amount, with
 * a border colour telling whether that is enough. The other is a plain salvage yield with the OK
 * colour.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using Zenrorel.AirlineTycoon.Configs;
using Zendenor.Core;

namespace Zenrorel.AirlineTycoon.Views.Components
{
    public class CraftPartItem : ZendenorBaseMonoBehaviour
    {
        public class Factory : GameObjectFactory<CraftPartItem>
        {
        }

        [Inject]
        public AirlineTycoonConfig config;


        public Text partsLabel;
        public Image partImage;

        public Image borderImage;
        public Color OkColor;
        public Color NokColor;

        public void Init(VO.PlayerPartVO vo, int needed)
        {
            // For example, 3 owned of 5 needed shows "3/5" with NokColor; 5 or more owned gives
            // OkColor.
            partsLabel.text = vo.Quantity + "/" + needed;

            if(vo.Quantity >= needed)
            {
                borderImage.color = OkColor;
            }
            else
            {
                borderImage.color = NokColor;
            }


            // The part Id is parsed as the index into the parts sprite array.
            partImage.sprite = config.partsSprites[int.Parse(vo.Part.Id)];
        }

        public void Init(VO.PartVO vo, int yield)
        {
            partsLabel.text = yield.ToString();

            borderImage.color = OkColor;

            partImage.sprite = config.partsSprites[int.Parse(vo.Id)];
        }
    }
}
