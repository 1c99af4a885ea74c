/*
 * A spawn point whose cover object is shown only while no robber holds the spot, rechecked every
 * frame.
 */
using UnityEngine;

public class SpawnLocation : MonoBehaviour
{
   public Transform moveTarget;
   public bool spotInUse;
   public float SpriteScale = 1f;

   public bool FlipSpriteHorizontally;
   public GameObject cover;
   public int spriteZPos = -5;

   private void Update()
   {
      if (cover == null)
      {
         return;
      }
      cover.SetActive(!spotInUse);
   }
}
