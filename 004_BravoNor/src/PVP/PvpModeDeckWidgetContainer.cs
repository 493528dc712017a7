/*
 * Holds the deck widget for one faction choice and shows or hides it as that choice is selected.
 * Selecting shows the widget after OuttroDelay seconds, and deselecting hides it at once. The
 * widget is either handed in directly or built by a factory under WidgetAttachPoint.
 */
using System;
using System.Collections;
using BravoNor.Engine;
using BravoNor.UI;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.PVP
{
    public class PvpModeDeckWidgetContainer : View
    {
        public GameObject WidgetAttachPoint;
        /// <summary>
        /// Set only through SetDeckWidget, so it must be assigned before SetIsSelected is called.
        /// </summary>
        [HideInInspector] [NonSerialized] public DeckWidgetView DeckWidget;
        public float OuttroDelay = 0.2f;

        public void SetIsSelected(bool isSelected)
        {
            // Cancels a pending delayed show, so a quick select followed by a deselect does not
            // reappear once the delay ends.
            StopAllCoroutines();
            ShowOrHide(isSelected);
        }

        private void ShowOrHide(bool isSelected)
        {
            if (isSelected)
            {
                StartCoroutine(ShowWithDelay());
            }
            else
            {
                DeckWidget.SetVisible(false);
            }
        }

        private IEnumerator ShowWithDelay()
        {
            // With the default 0.2 s, the widget becomes visible 0.2 s after selection.
            yield return new WaitForSeconds(OuttroDelay);
            DeckWidget.SetVisible(true);
        }

        public void SetDeckWidget(DeckWidgetView view)
        {
            DeckWidget = view;
        }

        public void SetDeckWidget(DeckWidgetFactory factory, FactionType faction)
        {
            // The factory-built widget starts hidden until this container is selected.
            DeckWidget = factory.CreateDeckWidget(faction, WidgetAttachPoint);
            DeckWidget.SetVisible(false);
        }
    }
}
