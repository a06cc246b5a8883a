/*
 * Holds the card counts for hand and deck, which read zero until Initialize sets them to five and
 * twenty.
 */
using UnityEngine;

public static class ConfigurationUtils
{
    private static int numOfCardInHand;
    private static int numOfCardInDeck;

    public static void Initialize()
    {
        numOfCardInHand = 5;
        numOfCardInDeck = 20;
    }

    public static int NumOfCardInHand {
        get {
            return numOfCardInHand;
        }
    }

    public static int NumOfCardInDeck {
        get {
            return numOfCardInDeck;
        }
    }

}
