/*
 * Holds an ordered list of card names that are drawn from the front; Shuffle rebuilds that order
 * by repeatedly picking a random remaining card.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class Deck
{
    List<CardNames> cards;

    /// <summary>
    /// Keeps the given list itself, so the caller's list and the deck change together.
    /// </summary>
    public Deck(List<CardNames> cards)
    {
        this.cards = cards;
    }

    public Deck()
    {
        cards = new List<CardNames>();
    }

    public void AddCard(CardNames card)
    {
        cards.Add(card);
    }

    public void RemoveCard(CardNames card)
    {
        cards.Remove(card);
    }

    public void Shuffle()
    {
        List<CardNames> newOrder = new List<CardNames>();
        // Each pass picks a random index among the i cards still left (the int maximum of Range is
        // exclusive) and moves that card to the new list; with 3 cards it picks from 3, then 2,
        // then 1.
        for (int i = TotalNum; i > 0; i--)
        {
            int x = UnityEngine.Random.Range(0, i);
            newOrder.Add(cards[x]);
            cards.RemoveAt(x);
        }

        cards = newOrder;
    }

    public CardNames TakeTopCard()
    {
        if (cards.Count > 0)
        {
            CardNames result = cards[0];
            cards.RemoveAt(0);
            return result;
        }
        // An empty deck yields Fireball instead of failing.
        return CardNames.Fireball;
    }

    public Deck CopyDeck()
    {
        Deck deck = new Deck();
        foreach (CardNames card in cards)
        {
            deck.cards.Add(card);
        }

        return deck;
    }

    public void ClearTheDeck()
    {
        cards.Clear();
    }

    public List<CardNames> Cards
    {
        get { return cards; }
    }

    public int TotalNum
    {
        get
        {
            return cards.Count;
        }
    }

    public bool Empty
    {
        get
        {
            if(cards.Count == 0)
            {
                return true;
            }
            return false;
        }
    }
    public void PrintAll()
    {
        foreach(CardNames card in cards)
        {
            Debug.Log(card.ToString() + "\n");
        }
    }

}
