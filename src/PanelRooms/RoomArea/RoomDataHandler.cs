using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace RevitTools.PanelRooms.RoomArea
{
    /// <summary>
    /// Extensible-storage helpers. Each reader reads the entity of its own schema on the element.
    /// </summary>
    public static class RoomDataHandler
    {
        public static void StoreDataInModelCurve(ElementId id, Element el)
        {
            // Becomes true when the element has a parameter named "UpdId" and the UpdId schema is
            // in memory. Only then is the schema-building branch skipped.
            bool hasUpdIdParameter = false;
            foreach (Schema schema in Schema.ListSchemas().Where(s => s.SchemaName == "UpdId"))
            {
                foreach (Parameter parameter in el.Parameters)
                {
                    if (parameter.Definition.Name.Equals("UpdId"))
                    {
                        hasUpdIdParameter = true;
                        Entity entity = new Entity(schema);
                        entity.Set<int>("Id", id.IntegerValue);
                        el.SetEntity(entity);
                    }
                }
            }

            if (!hasUpdIdParameter)
            {
                SchemaBuilder schemaBuilder = new SchemaBuilder(new Guid("431c9b7c-8b2a-4818-95f8-a0d8386e4b21")).SetReadAccessLevel(AccessLevel.Public).SetWriteAccessLevel(AccessLevel.Public).SetSchemaName("UpdId");
                schemaBuilder.AddSimpleField("Id", typeof(int));
                // A schema is built once a session; later stores use it.
                Schema idSchema = Schema.Lookup(new Guid("431c9b7c-8b2a-4818-95f8-a0d8386e4b21")) ?? schemaBuilder.Finish();
                Entity idEntity = new Entity(idSchema);
                idEntity.Set<int>("Id", id.IntegerValue);
                el.SetEntity(idEntity);
            }
        }

        /// <summary>
        /// Returns the value of the last field of the last schema with a valid entity on the
        /// element, or null if there is none. Every such field is read as an int.
        /// </summary>
        public static ElementId ReadModelCurve(Element el)
        {
            ElementId result = null;
            foreach (Schema schema in Schema.ListSchemas().Where(s => s.SchemaName == "UpdId"))
            {
                Entity entity = el.GetEntity(schema);
                // GetEntity gives an invalid entity when the element holds no data for that
                // schema.
                if (entity.IsValid())
                {
                    for (int i = 0; i < entity.Schema.ListFields().Count; i++)
                    {
                        result = new ElementId(entity.Get<int>(schema.ListFields()[i]));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Only point[0] to point[3] are read, and fewer than four points throws.
        /// </summary>
        public static void StoreDataInRoom(IList<XYZ> point, Room room)
        {
            bool hasUpdPointParameter = false;
            foreach (Schema schema in Schema.ListSchemas().Where(s => s.SchemaName == "UpdPoint"))
            {
                foreach (Parameter parameter in room.Parameters)
                {
                    if (parameter.Definition.Name.Equals("UpdPoint"))
                    {
                        hasUpdPointParameter = true;
                        Entity entity = new Entity(schema);
                        entity.Set<double>("Point1X", point[0].X, UnitTypeId.Feet);
                        entity.Set<double>("Point1Y", point[0].Y, UnitTypeId.Feet);
                        entity.Set<double>("Point1Z", point[0].Z, UnitTypeId.Feet);
                        entity.Set<double>("Point2X", point[1].X, UnitTypeId.Feet);
                        entity.Set<double>("Point2Y", point[1].Y, UnitTypeId.Feet);
                        entity.Set<double>("Point2Z", point[1].Z, UnitTypeId.Feet);
                        entity.Set<double>("Point3X", point[2].X, UnitTypeId.Feet);
                        entity.Set<double>("Point3Y", point[2].Y, UnitTypeId.Feet);
                        entity.Set<double>("Point3Z", point[2].Z, UnitTypeId.Feet);
                        entity.Set<double>("Point4X", point[3].X, UnitTypeId.Feet);
                        entity.Set<double>("Point4Y", point[3].Y, UnitTypeId.Feet);
                        entity.Set<double>("Point4Z", point[3].Z, UnitTypeId.Feet);
                        room.SetEntity(entity);
                    }
                }
            }

            if (!hasUpdPointParameter)
            {
                SchemaBuilder schemaBuilder = new SchemaBuilder(new Guid("f0c9c326-bd44-41a7-9ea6-c50f4758d9c8")).SetReadAccessLevel(AccessLevel.Public).SetWriteAccessLevel(AccessLevel.Public).SetSchemaName("UpdPoint");
                // Twelve fields ordered X, Y, Z per point for points 1 to 4. ReadRoom depends on
                // this triple grouping.
                schemaBuilder.AddSimpleField("Point1X", typeof(double)).SetUnitType(UnitType.UT_Length);
                schemaBuilder.AddSimpleField("Point1Y", typeof(double)).SetUnitType(UnitType.UT_Length);
                schemaBuilder.AddSimpleField("Point1Z", typeof(double)).SetUnitType(UnitType.UT_Length);
                schemaBuilder.AddSimpleField("Point2X", typeof(double)).SetUnitType(UnitType.UT_Length);
                schemaBuilder.AddSimpleField("Point2Y", typeof(double)).SetUnitType(UnitType.UT_Length);
                schemaBuilder.AddSimpleField("Point2Z", typeof(double)).SetUnitType(UnitType.UT_Length);
                schemaBuilder.AddSimpleField("Point3X", typeof(double)).SetUnitType(UnitType.UT_Length);
                schemaBuilder.AddSimpleField("Point3Y", typeof(double)).SetUnitType(UnitType.UT_Length);
                schemaBuilder.AddSimpleField("Point3Z", typeof(double)).SetUnitType(UnitType.UT_Length);
                schemaBuilder.AddSimpleField("Point4X", typeof(double)).SetUnitType(UnitType.UT_Length);
                schemaBuilder.AddSimpleField("Point4Y", typeof(double)).SetUnitType(UnitType.UT_Length);
                schemaBuilder.AddSimpleField("Point4Z", typeof(double)).SetUnitType(UnitType.UT_Length);
                // A schema is built once a session; later stores use it.
                Schema pointSchema = Schema.Lookup(new Guid("f0c9c326-bd44-41a7-9ea6-c50f4758d9c8")) ?? schemaBuilder.Finish();
                Entity pointEntity = new Entity(pointSchema);
                pointEntity.Set<double>("Point1X", point[0].X, UnitTypeId.Feet);
                pointEntity.Set<double>("Point1Y", point[0].Y, UnitTypeId.Feet);
                pointEntity.Set<double>("Point1Z", point[0].Z, UnitTypeId.Feet);
                pointEntity.Set<double>("Point2X", point[1].X, UnitTypeId.Feet);
                pointEntity.Set<double>("Point2Y", point[1].Y, UnitTypeId.Feet);
                pointEntity.Set<double>("Point2Z", point[1].Z, UnitTypeId.Feet);
                pointEntity.Set<double>("Point3X", point[2].X, UnitTypeId.Feet);
                pointEntity.Set<double>("Point3Y", point[2].Y, UnitTypeId.Feet);
                pointEntity.Set<double>("Point3Z", point[2].Z, UnitTypeId.Feet);
                pointEntity.Set<double>("Point4X", point[3].X, UnitTypeId.Feet);
                pointEntity.Set<double>("Point4Y", point[3].Y, UnitTypeId.Feet);
                pointEntity.Set<double>("Point4Z", point[3].Z, UnitTypeId.Feet);
                room.SetEntity(pointEntity);
            }
        }

        /// <summary>
        /// Turns each consecutive triple of double fields into a point, for every valid entity on
        /// the room. Example: 12 fields give four points from fields 0–2, 3–5, 6–8 and 9–11. A
        /// field count not divisible by three throws on the missing index.
        /// </summary>
        public static List<XYZ> ReadRoom(Room room)
        {
            List<XYZ> points = new List<XYZ>();
            foreach (Schema schema in Schema.ListSchemas().Where(s => s.SchemaName == "UpdPoint"))
            {
                Entity entity = room.GetEntity(schema);
                if (entity.IsValid())
                {
                    for (int i = 0; i < entity.Schema.ListFields().Count; i += 3)
                    {
                        points.Add(new XYZ(entity.Get<double>(schema.ListFields()[i], UnitTypeId.Feet), entity.Get<double>(schema.ListFields()[i + 1], UnitTypeId.Feet), entity.Get<double>(schema.ListFields()[i + 2], UnitTypeId.Feet)));
                    }
                }
            }

            return points;
        }

        /// <summary>
        /// Follows the same pattern as StoreDataInModelCurve, keyed on a parameter named "UpdArea".
        /// </summary>
        public static void StoreAreaInRoom(double area, Room room)
        {
            bool hasUpdAreaParameter = false;
            foreach (Schema schema in Schema.ListSchemas().Where(s => s.SchemaName == "UpdArea"))
            {
                foreach (Parameter parameter in room.Parameters)
                {
                    if (parameter.Definition.Name.Equals("UpdArea"))
                    {
                        hasUpdAreaParameter = true;
                        Entity entity = new Entity(schema);
                        entity.Set<double>("Area", area, UnitTypeId.SquareFeet);
                        room.SetEntity(entity);
                    }
                }
            }

            if (!hasUpdAreaParameter)
            {
                SchemaBuilder schemaBuilder = new SchemaBuilder(new Guid("98210fdc-0e43-4b84-88c1-22324f22c520")).SetReadAccessLevel(AccessLevel.Public).SetWriteAccessLevel(AccessLevel.Public).SetSchemaName("UpdArea");
                schemaBuilder.AddSimpleField("Area", typeof(double)).SetUnitType(UnitType.UT_Area);
                // A schema is built once a session; later stores use it.
                Schema areaSchema = Schema.Lookup(new Guid("98210fdc-0e43-4b84-88c1-22324f22c520")) ?? schemaBuilder.Finish();
                Entity areaEntity = new Entity(areaSchema);
                areaEntity.Set<double>("Area", area, UnitTypeId.SquareFeet);
                room.SetEntity(areaEntity);
            }
        }

        /// <summary>
        /// Returns the last field of the last valid entity as a double, or 0 when the element holds
        /// none. Callers treat a non-positive value as not yet calculated.
        /// </summary>
        public static double ReadRoomArea(Element el)
        {
            double result = 0.0;
            foreach (Schema schema in Schema.ListSchemas().Where(s => s.SchemaName == "UpdArea"))
            {
                Entity entity = el.GetEntity(schema);
                if (entity.IsValid())
                {
                    for (int i = 0; i < entity.Schema.ListFields().Count; i++)
                    {
                        result = entity.Get<double>(schema.ListFields()[i], UnitTypeId.SquareFeet);
                    }
                }
            }

            return result;
        }
    }
}
