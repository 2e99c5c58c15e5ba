/*
 * Pairs a button with the type ID it stands for; Init does nothing when no button is assigned,
 * otherwise it adds a DMGRelationContent to the button's object and makes clicks run the given
 * action.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class TypeButton : MonoBehaviour
{
    [SerializeField]
    public Button typeButton;

   
    [SerializeField]
    public int typeIDValue = 1;
    private bool IsValid => typeButton;

    public void Init(Action _toDo)
    {
        if(!IsValid)
        {
            return;
        }

        typeButton.gameObject.AddComponent<DMGRelationContent>();
        typeButton.onClick.AddListener(() =>
        {
            _toDo?.Invoke();
        });
    }
}
