/*
 * Spawns a pool of UI images that drift horizontally across this RectTransform as clouds. Awake
 * builds a fixed pool of 50 image objects. GenerateCloud takes the next one in round-robin order,
 * gives it a random sprite, scale and height, and tweens it from fromX to toX. FixedUpdate spawns
 * clouds on a random cooldown, OnEnable fills the view at the start, and OnDisable stops and hides
 * every pooled cloud.
 */
namespace Zenrorel.AirlineTycoon.GameAssets
{
    using Zendenor.Core;
    using DG.Tweening;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    public class RectObjectGenerator : ZendenorBaseMonoBehaviour
    {
        public enum CloudMode { Ground, Flying }

        public CloudMode mode;

        public Sprite[] clouds;

        public float minScale;

        public float maxScale;

        public float GroundSpeed;

        public float FlySpeed;

        public float minHeight;

        public float maxHeight;

        public float minSpawnRate;

        public float maxSpawnRate;

        public int numberToSpawnOnEnable;

        public float angle;

        public float fromX;

        public float toX;

        private float spawnCooldown;

        private List<GameObject> cloudList;

        private int cursor;

        private void Awake()
        {
            cursor = 0;

            cloudList = new List<GameObject>();

            // Adding an Image gives each object the RectTransform that GenerateCloud and OnDisable
            // look up. The objects are only parented under this transform when GenerateCloud first
            // uses them.
            for (int i = 0; i < 50; i++)
            {
                GameObject obj = new GameObject();

                obj.AddComponent<Image>();

                cloudList.Add(obj);
            }
        }

        public void OnEnable()
        {
            // Passing true starts these first clouds at random x positions, so they are spread
            // across the view instead of all starting at fromX.
            for (int i = 0; i < numberToSpawnOnEnable; i++)
            {
                GenerateCloud(true);
            }
        }

        public void OnDisable()
        {
            var cloudListCount = cloudList.Count;
            for (int i = 0; i < cloudListCount; i++)
            {
                if (cloudList[i] != null)
                {
                    // Kills the movement tween, which DOAnchorPos attaches to the RectTransform as
                    // its target.
                    DOTween.Kill(cloudList[i].GetComponent<RectTransform>());

                    cloudList[i].SetActive(false);
                }
            }
        }

        public void GenerateCloud(bool randomX)
        {
            GameObject cloud = cloudList[cursor];

            var img = cloud.GetComponent<Image>();

            // Resets alpha to 1, undoing any fade that FadeClouds left on a reused object.
            img.color = new Color(1f, 1f, 1f, 1f);

            img.sprite = clouds[Random.Range(0, clouds.Length)];

            img.SetNativeSize();

            float scale = Random.Range(minScale, maxScale);

            cloud.transform.localScale = Vector3.one * scale;

            cloud.transform.SetParent(transform, false);

            var rect = cloud.GetComponent<RectTransform>();

            float height = Random.Range(minHeight, maxHeight);

            float speed = 0;

            // The chosen value is used as the tween duration in seconds, not as a velocity.
            if (mode == CloudMode.Ground)
                speed = GroundSpeed;
            else
                speed = FlySpeed;

            float newFromX = fromX;

            // Scales the duration by the share of the path that is left, so the cloud keeps the
            // same velocity. Example: with fromX 1200, toX -1200 and newFromX 0, the ratio is 1200
            // / 2400, so the duration is halved.
            if (randomX)
            {
                newFromX = Random.Range(-1200, 1200);

                float oldDiff = fromX - toX;

                float newDiff = newFromX - toX;

                speed = newDiff * speed / oldDiff;
            }

            float newToY = height;

            // Tilts the path: the end y shifts by the horizontal distance times tan(angle). With
            // an angle of 45 and a 2400-unit run, the cloud ends 2400 units lower.
            if (angle > 0)
            {
                newToY = height + -(newFromX - toX) * Mathf.Tan(angle * Mathf.Deg2Rad);
            }

            rect.anchoredPosition = new Vector2(newFromX, height);

            rect.DOAnchorPos(new Vector2(toX, newToY), speed);

            cloud.SetActive(true);

            // Wraps after slot 49, so the 51st spawn reuses the first object even if that object
            // is still moving.
            cursor++;

            if (cursor > cloudList.Count - 1)
            {
                cursor = 0;
            }
        }

        public void FixedUpdate()
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed step, so the cooldown counts
            // down in seconds. Flying mode halves the cooldown, so clouds spawn twice as often.
            if (spawnCooldown <= 0)
            {
                GenerateCloud(false);

                spawnCooldown = Random.Range(minSpawnRate, maxSpawnRate);

                if (mode == CloudMode.Flying)
                    spawnCooldown *= 0.5f;
            }
            else
            {
                spawnCooldown -= Time.deltaTime;
            }
        }

        internal void FadeClouds()
        {
            var cloudListCount = cloudList.Count;
            for (int i = 0; i < cloudListCount; i++)
            {
                if (cloudList[i] != null)
                {
                    // Fades only the alpha over 0.15 s; the clouds keep moving.
                    cloudList[i].GetComponent<Image>().DOFade(0, 0.15f);
                }
            }
        }

        internal void Reset()
        {
            // Stops and hides every cloud, then respawns the opening batch at random x positions.
            OnDisable();
            OnEnable();
        }
    }
}
