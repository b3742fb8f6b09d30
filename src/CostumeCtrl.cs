/*
 * Hides a costume panel and moves it to x = 0 while keeping its y position; PanelSetActive later
 * shows or hides it.
 */
using UnityEngine;

public class CostumeCtrl : MonoBehaviour
{
    public Transform _container;

    public void init()
    {
        gameObject.transform.gameObject.SetActive(false);
        RectTransform _rect = gameObject.transform.GetComponent<RectTransform>();
        _rect.localPosition = new Vector2(0,_rect.localPosition.y);
    }
  
    public void PanelSetActive(bool _setActive)
    {
        transform.gameObject.SetActive(_setActive);
    }
}
