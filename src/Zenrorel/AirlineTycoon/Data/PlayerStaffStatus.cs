namespace Zenrorel.AirlineTycoon.Data
{
    /// <summary>
    /// Staff statuses of version-0 saves, which the save's version-0 step turns from recovery into
    /// idle. idle is StaffStatus.Available; recovery has no StaffStatus any more, so its value is
    /// none of theirs and the step leaves current statuses alone (it also runs on the second load
    /// of a new game, whose default save keeps version 0).
    /// </summary>
    public enum PlayerStaffStatus
    {
        idle = 0,
        recovery = 3
    }
}
