// One value per bus of the shop; BusMagazin saves "<value>Bought".
public enum TypeBas {
    Bus0,
    Bus1,
    Bus2
}
