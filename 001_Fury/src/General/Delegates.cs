using Fury.Behaviors;
using Fury.Database;
using System;
using UnityEngine;
using Unit = Fury.Behaviors.Unit;
namespace Fury.General
{
    /// <summary>
    /// Determines if item matches some conditions
    /// </summary>
    /// <typeparam name="T0">Type of item to match.</typeparam>
    public delegate bool DPredicate<T0>(T0 item);
    /// <summary>
    /// Callback for when a unit enters a trigger.
    /// </summary>
    public delegate void DUnitEnterTrigger(Unit unit,Collider other);
    /// <summary>
    /// Callback for when The health of a unit changes
    /// </summary>
    public delegate void DHealthAmountChanged(Unit target, Unit changer, ChangeSource src, int amount);
    /// <summary>
    /// Callback for when The energy of a unit changes
    /// </summary>
    public delegate void DEnergyAmountChanged(Unit target, Energy energy, int amount);
    /// <summary>
    /// Unit dead callback.
    /// </summary>
    /// <param name="deadUnit"></param>
    /// <param name="lastAttacker"></param>
    public delegate void DUnitDead(Unit deadUnit, Unit lastAttacker);
    /// <summary>
    /// Called when an order is given.
    /// </summary>
    /// <param name="orderedUnit">Unit that was ordered to do something.</param>
    /// <param name="orderType">Target type.</param>
    public delegate void DOrderGiven(Unit orderedUnit, OrderTypes orderType);
    /// <summary>
    /// Called when a unit is given a status.
    /// </summary>
    /// <param name="target">Gettin' da status</param>
    /// <param name="from">Settin' homeboy loose</param>
    /// <param name="status">The name of the status in all it's glory</param>
    public delegate void DStatusAdded(Unit target, Unit from, Status status);
    /// <summary>
    /// Called when a status is removed from a unit.
    /// </summary>
    /// <param name="target">Unclean</param>
    /// <param name="from">Don't matter no more</param>
    /// <param name="status">The name of the status in all it's beauty</param>
    public delegate void DStatusRemoved(Unit target, Unit from, Status status);
    /// <summary>
    /// Called when a token stack's state has changed.
    /// </summary>
    /// <param name="stack">The token stack.</param>
    /// <param name="index">What state element was changed, indexed.</param>
    /// <param name="oldVal">The old value when changed.</param>
    /// <param name="newVal">The value when completed.</param>
    public delegate void DTokenStackStateChanged(Stack stack, byte index, byte oldVal, byte newVal);
}
