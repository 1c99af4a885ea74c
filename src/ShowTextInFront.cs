/*
 * Sets a TextMeshPro's sorting order to zIndex on Awake, in the editor too.
 */
using TMPro;
using UnityEngine;

[ExecuteInEditMode]
public class ShowTextInFront : MonoBehaviour
{
   private TextMeshPro tmp;
   public int zIndex = 100;
   private void Awake()
   {
      tmp = GetComponent<TextMeshPro>();
      if (tmp != null)
      {
         tmp.renderer.sortingOrder = zIndex;
      }
   }
}
