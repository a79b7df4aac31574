/*
 * Placeholder row item with no code of its own, used to fill empty slots.
 */
using UnityEngine;

public class ACReceiptCompDrinkSilhouette : ACReceiptCompDrinkItem
{
}
